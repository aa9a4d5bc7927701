/*
 * Records a ListBox's selected index and the numeric Value of that item, with -1 in both meaning
 * nothing is selected.
 */
using ADInteractionFacade.ActiveDirectory;
using System.Web.UI.WebControls;

public class ListBoxPairIndexId : PairIndexId
{
  public ListBoxPairIndexId()
  {
    this.Reset();
  }

  public void Reset()
  {
    this.Index = -1;
    this.Id = -1;
  }
}

public class ListBoxSelection : ListBoxPairIndexId
{
  public ListBoxSelection() { }

  public ListBoxSelection(ListBox listBox)
  {
    this.Select(listBox);
  }

  public void Select(ListBox listBox)
  {
    this.Index = listBox.SelectedIndex;
    this.Id = GetInt(listBox, Index);
  }

  public long GetInt(ListBox listBox, int index)
  {
    long i=-1;
    if (index >= 0)
    {
      // TryParse writes 0 on failure, so a non-numeric item value yields 0 rather than -1.
      long.TryParse(listBox.Items[index].Value, out i);
    }
    return i;
  }
}
