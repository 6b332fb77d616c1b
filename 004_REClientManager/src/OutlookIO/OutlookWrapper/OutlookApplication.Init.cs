using System.Timers;
using Outlook = Microsoft.Office.Interop.Outlook;
using OfficeUtl = Microsoft.Office.Core;

using REClientManager;
using REClientManager.Common;

namespace OutlookIO.OutlookWrapper
{
    public partial class OutlookApplication
    {
        // Once the trial is over the timer looks every hour; Timer_Elapsed shows the end-of-trial window at most once a day.
        private const double TrialCheckInterval = 60 * 60 * 1000;

        public void Init()
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookApplication::Init()");
            this.inspectors = this.Application.Inspectors;
            this.inspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(this.Inspectors_NewInspector);

            if (!Validator.DoValidation())
            {
                this.timer = new System.Timers.Timer(OutlookApplication.TrialCheckInterval);
                this.timer.Elapsed += new ElapsedEventHandler(this.Timer_Elapsed);
                this.timer.Enabled = true;
            }
            Log.LogInfo(GeneralCategory, "Exiting OutlookApplication::Init()");
        }

        /// <summary>
        /// Finds or adds a button of the Data Dictionary popup and hooks it, as the other menu items are.
        /// </summary>
        private OfficeUtl.CommandBarButton AddDataDictionaryButton(string caption, string tag)
        {
            OfficeUtl.CommandBarButton button = this.FindButton(this.configDataDictionary, tag);
            if (button == null)
            {
                button = this.AddButton(this.configDataDictionary,
                                   OfficeUtl.MsoControlType.msoControlButton,
                                   caption,
                                   tag,
                                   OfficeUtl.MsoButtonStyle.msoButtonCaption,
                                   true,//visible
                                   false
                                   );
            }
            this.HookEvents(button);
            return button;
        }

        /// <summary>
        /// Sends the button's clicks to Cbb_Click; a button found again by a later AddMenu is not hooked twice.
        /// </summary>
        private void HookEvents(OfficeUtl.CommandBarButton button)
        {
            button.Click -= new OfficeUtl._CommandBarButtonEvents_ClickEventHandler(this.Cbb_Click);
            button.Click += new OfficeUtl._CommandBarButtonEvents_ClickEventHandler(this.Cbb_Click);
        }
    }
}
