/*
 * Shows log entries from a shared processor in a grid of 20 rows per page, rebinding on every load
 * and again after each action. Clearing empties the log before rebinding, and the page changes
 * either through the pager or through a typed page number.
 */
using System;


public partial class Log : System.Web.UI.Page
{
    /// <summary>
    /// Static, so one instance serves every request to this page.
    /// </summary>
    private static ADWebDomainProcessor Processor = new ADWebDomainProcessor();

    protected void Page_Load(object sender, EventArgs e)
    {
        textBoxPage.Focus();
        LoadGrid();
    }

    public void LoadGrid()
    {
        logView.DataSource = Processor.LogGet();
        logView.DataBind();
    }
    #region [Grid Events]

    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    protected void logView_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
    {
        // The grid keeps no view state, so the new index shows only through the rebind.
        logView.PageIndex = e.NewPageIndex;
        LoadGrid();
    }
    #endregion
    #region [Button Events]
    protected void buttonLogClear_Click(object sender, EventArgs e)
    {
        Processor.LogClear();
        LoadGrid();
    }

    #endregion

    protected void buttonGoToPage_Click(object sender, EventArgs e)
    {
        int pageNumber;
        bool success = int.TryParse(textBoxPage.Text, out pageNumber);
        if (success == true)
        {
            // The typed number counts from 1, so "3" becomes index 2, and anything below 1 becomes
            // 0.
            pageNumber -= 1;

            if (pageNumber < 0)
            {
                pageNumber = 0;
            }
            if (pageNumber > logView.PageCount)
            {
                pageNumber = logView.PageCount;
            }
            logView.PageIndex = pageNumber;
            LoadGrid();
        }
    }
}
