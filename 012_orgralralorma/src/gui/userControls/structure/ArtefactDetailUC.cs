/*
 * Shows an artefact's property categories in an information panel and redisplays them whenever the
 * current language changes. The categories come from a delegate that is called again on each
 * refresh, so the text can follow the new language. The language handler is removed when the
 * control is disposed or loses its parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using org.ralralor.ma.helpers;
using Ralralor.Ma.Ui.Controls;
using Ralralor.Ma.Ui.Controls.Model;

namespace org.ralralor.ma.gui.userControls.structure
{
    public partial class ArtefactDetailUC : UserControl, IDetailForm
    {
        /// <summary>
        /// Invoked again on every language change, so it must keep working while the control is
        /// subscribed.
        /// </summary>
        private readonly Func<IList<PropertyCategory>> _getPropertyCategories;

        public ArtefactDetailUC(Func<IList<PropertyCategory>> getPropertyCategories)
        {
            InitializeComponent();
            _getPropertyCategories = getPropertyCategories;
            var value = getPropertyCategories.Invoke();
            artefactInformation1.DisplayProperties(value);

            // The static event holds a reference to this control until the handler is removed.
            LanguageHelper.CurrentLanguageChanged += LanguageHelperOnCurrentLanguageChanged;
            this.Disposed += delegate
            {
                LanguageHelper.CurrentLanguageChanged -= LanguageHelperOnCurrentLanguageChanged;
            };
        }

        void LanguageHelperOnCurrentLanguageChanged(object sender, EventArgs eventArgs)
        {
            var value = _getPropertyCategories.Invoke();
            artefactInformation1.DisplayProperties(value);
        }

        /// <summary>
        /// Occurs when something in the panel controls changes
        /// </summary>
        public event DataChangedEventHandler Changed;

        public void Cancel()
        {
            // This panel cannot be edited, so callers must not invoke Cancel or Save on it.
            throw new NotSupportedException();
        }

        public bool Save()
        {
            throw new NotSupportedException();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent == null)
            {
                LanguageHelper.CurrentLanguageChanged -= LanguageHelperOnCurrentLanguageChanged;    
            }
        }
    }
}
