#pragma warning disable 1591

    
    
    /// <summary>
    ///AddDomain class.
    ///</summary>
    /// <remarks>
    ///Auto-generated class.
    ///</remarks>
    public partial class AddDomain : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        ///ScriptManager1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        
        /// <summary>
        ///linkDomains control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlAnchor linkDomains;
        
        /// <summary>
        ///linkAddDomain control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;
        
        /// <summary>
        ///A1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlAnchor A1;
        
        /// <summary>
        ///labelOperation control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label labelOperation;
        
        /// <summary>
        ///msgLabel control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label msgLabel;
        
        /// <summary>
        ///domainNameTxt control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox domainNameTxt;
        
        /// <summary>
        ///DomainControllerTxt control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox DomainControllerTxt;
        
        /// <summary>
        ///userNameTxt control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox userNameTxt;
        
        /// <summary>
        ///passwordTxt control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox passwordTxt;
        
        /// <summary>
        ///backupDescriptionTxt control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox backupDescriptionTxt;
        
        /// <summary>
        ///SaveDSettingsImgBtn control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.ImageButton SaveDSettingsImgBtn;
        
        /// <summary>
        ///CancelImgBtn control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.ImageButton CancelImgBtn;
        
        /// <summary>
        ///ProgressBarModalPopupExtender control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::AjaxControlToolkit.ModalPopupExtender ProgressBarModalPopupExtender;
        
        /// <summary>
        ///imageProcess control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Image imageProcess;
        
        /// <summary>
        ///lblProcess control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Label lblProcess;
        
        /// <summary>
        ///pnlProcess control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.Panel pnlProcess;
        
        /// <summary>
        ///hiddenField control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.WebControls.HiddenField hiddenField;
        
        /// <summary>
        ///updtpnlDomian control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::System.Web.UI.UpdatePanel updtpnlDomian;
        
        /// <summary>
        ///Profile property.
        ///</summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            // Hides Page.Profile with a typed view. The cast throws InvalidCastException when the
            // context holds a profile of another type.
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance property.
        ///</summary>
        protected new ASP.global_asax ApplicationInstance {
            // Hides Page.ApplicationInstance with the application class for Global.asax. The cast
            // throws InvalidCastException if the context's instance is of another type.
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }

#pragma warning restore 1591
