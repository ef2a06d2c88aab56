/*
 * Settings pane holding the UI language choice, a button that opens the log window, and
 * per-service checkboxes for deep search. Other code reaches the pane through GetInstance, fills
 * the list with AddAppService after ResetPane, and calls IsServiceChecked for each service. A
 * dictionary maps each service name to its row index, and the AFC service has its own checkbox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using pribera.Loc;
using System.Threading;
using pribera.Properties;
using Microsoft.Win32;

namespace pribera
{
    public partial class P5DebugPane : UserControl
    {
        /// <summary>
        /// Holds the most recently constructed pane; GetInstance returns null before any pane is
        /// built.
        /// </summary>
        private static P5DebugPane instance;
        private Dictionary<string, int> appServicesInTheList = new Dictionary<string, int>();

        public P5DebugPane()
        {
            InitializeComponent();
            instance = this;

            cmbCulture.Items.Insert(0, Globals.AutoDetect);

            lblLanguage.Text = S.P5Language;
            btnShowLogs.Text = S.P5Show_logs;
            lblServices.Text = S.P5Deep_search_on_services;
            chkAppServiceAllNone.Text = S.P5Select_all_none;
        }

        public void ResetPane()
        {
            appServicesInTheList.Clear();
            // The map is cleared on the calling thread. The rows are cleared only through Invoke,
            // and only once a window handle exists, because Invoke needs one.
            if (IsHandleCreated)
            {
                Invoke((MethodInvoker)delegate
                {
                    chkUserAppServices.Items.Clear();
                });
            }
        }

        public static P5DebugPane GetInstance()
        {
            return instance;
        }

        public void UpdateLanguageSelection()
        {
            // Selects the first entry starting with the saved culture code, e.g. "zh-CN" picks
            // "zh-CN: 简体中文". The selection change then runs cmbCulture_SelectedIndexChanged, which
            // saves the setting again.
            foreach (string item in cmbCulture.Items)
                if (item.StartsWith(pribera.Properties.Settings.Default.Culture))
                {
                    cmbCulture.SelectedItem = item;
                    break;
                }
        }

        private void cmbCulture_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the text before the colon, e.g. "en" from "en: English". Only a visible combo
            // box also switches the UI culture and shows the S.P5Rerun message.
            pribera.Properties.Settings.Default.Culture = cmbCulture.SelectedItem.ToString().Split(':')[0];
            pribera.Properties.Settings.Default.Save();
            if (cmbCulture.Visible)
            {
                Thread.CurrentThread.CurrentUICulture = CultureSwitcher.GetCulture();

                MessageBox.Show(S.P5Rerun);
            }
        }

        private void btnShowLogs_Click(object sender, EventArgs e)
        {
            EventLog.ShowWindow();
        }

        public void AddAppService(string appService, string appName)
        {
            // Invoke needs a window handle. The row and its map entry are added together on the UI
            // thread, and the new row is last, so Count - 1 is its index. Adding the same service
            // twice before ResetPane makes Dictionary.Add throw.
            Invoke((MethodInvoker)delegate
            {
                chkUserAppServices.Items.Add($"{appName} ({appService})", true);
                appServicesInTheList.Add(appService, chkUserAppServices.Items.Count - 1);
            });
        }
        
        private void chkAppServiceAllNone_CheckedChanged(object sender, EventArgs e)
        {
            var newState = chkAppServiceAllNone.Checked;

            chkAFCService.Checked = newState;

            for(var i = 0; i < chkUserAppServices.Items.Count; ++i)
            {
                chkUserAppServices.SetItemChecked(i, newState);
            }
        }

        public bool IsServiceChecked(String service)
        {
            if(service == Globals.ComAppleAfc)
            {
                return chkAFCService.Checked;
            }
            
            if (appServicesInTheList.ContainsKey(service))
            {
                var index = appServicesInTheList[service];
                return chkUserAppServices.GetItemChecked(index);
            }
            
            // Services not in the list count as checked.
            return true;
        }
    }
}
