/*
 * Design-time support for WizardCtrl that adds "Prev panel" and "Next panel" verbs to the
 * designer. Each verb steps the wizard and then selects the panel at the returned index, so the
 * designer's selection follows the visible panel.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace TelbeLia.Controls
{
    internal class WizardCtrlDesinger : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // Fetched here because both verb handlers use it, and they assume Initialize has
            // already run.
            m_selectionService = (ISelectionService)GetService(typeof(ISelectionService));
        }

        private void OnPrevPanel(object sender, EventArgs e)
        {
            if (Component is WizardCtrl)
            {
                WizardCtrl wizard = Component as WizardCtrl;
                int pos = wizard.GoToPrev();
                // Selecting the panel rather than the wizard lets the designer work on the newly
                // shown page.
                m_selectionService.SetSelectedComponents(new object[] { wizard.Panels[pos] });
            }
        }

        private void OnNextPanel(object sender, EventArgs e)
        {
            if (Component is WizardCtrl)
            {
                WizardCtrl wizard = Component as WizardCtrl;
                int pos = wizard.GoToNext();
                m_selectionService.SetSelectedComponents(new object[] { wizard.Panels[pos] });
            }
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // The verbs are appended to the base collection only the first time. The fields
                // act as guards, so repeated reads of Verbs add no duplicates.
                if (m_verbPrevPanel == null)
                {
                    base.Verbs.Add(m_verbPrevPanel = new DesignerVerb("P&rev panel",
                        new EventHandler(OnPrevPanel)));
                }
                if (m_verbNextPanel == null)
                {
                    base.Verbs.Add(m_verbNextPanel = new DesignerVerb("Ne&xt panel",
                        new EventHandler(OnNextPanel)));
                }
                return base.Verbs;
            }
        }

        private ISelectionService m_selectionService;
        private DesignerVerb m_verbPrevPanel;
        private DesignerVerb m_verbNextPanel;
    }
}
