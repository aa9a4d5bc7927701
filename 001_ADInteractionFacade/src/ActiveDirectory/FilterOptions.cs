using System;

namespace ADInteractionManager.ActiveDirectory
{
    /// <summary>
    /// What a matched filter rule allows: restoring the attribute, whether it is a system
    /// attribute, whether its values link to entries (and whether a linked entry comes back with
    /// its children), and whether the link is a back-link.
    /// </summary>
    [Serializable]
    public class FilterOptions
    {
        private bool isCanRestore = true;
        private bool isSystemAttribute;
        private bool isEntryLink;
        private bool isRestoreChildrens;
        protected bool isBackLink;

        public FilterOptions()
        {
        }

        public FilterOptions(bool isCanRestore, bool isSystemAttribute, bool isEntryLink, bool isRestoreChildrens, bool isBackLink)
        {
            SetOptions(isCanRestore, isSystemAttribute, isEntryLink, isRestoreChildrens, isBackLink);
        }

        protected void SetOptions(FilterOptions options)
        {
            SetOptions(options.isCanRestore, options.isSystemAttribute, options.isEntryLink, options.isRestoreChildrens, options.isBackLink);
        }

        private void SetOptions(bool isCanRestore, bool isSystemAttribute, bool isEntryLink, bool isRestoreChildrens, bool isBackLink)
        {
            this.isCanRestore = isCanRestore;
            this.isSystemAttribute = isSystemAttribute;
            this.isEntryLink = isEntryLink;
            this.isRestoreChildrens = isRestoreChildrens;
            this.isBackLink = isBackLink;
        }

        public bool IsCanRestore
        {
            get { return isCanRestore; }
        }

        public bool IsSystemAttribute
        {
            get { return isSystemAttribute; }
        }

        public bool IsEntryLink
        {
            get { return isEntryLink; }
        }

        public bool IsRestoreChildrens
        {
            get { return isRestoreChildrens; }
        }
    }
}
