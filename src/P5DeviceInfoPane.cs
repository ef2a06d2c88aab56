/*
 * Fills a device panel with the connected device's picture, type, name, serial number, version and
 * used-space bar. Everything is read from the static Form1.IPod and, for iOS devices, from
 * Form1.IOSDeviceForDeepSearch. UpdateIPod routes every control change onto the UI thread through
 * Invoke, so it can run on a worker thread, and it makes the panel visible only after all fields
 * are set. ResetPane hides the panel again. The last constructed pane is stored statically so
 * other code can reach it through GetInstance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SharePodLib.Parsers.iTunesDB;
using SharePodLib.Parsers;
using SharePodLib;
using pribera.Loc;
using pribera.Properties;
using System.Resources;
using System.Threading;

namespace pribera
{
    public partial class P5DeviceInfoPane : UserControl
    {
        /// <summary>
        /// Holds the most recently constructed pane. GetInstance returns null until a constructor
        /// has run.
        /// </summary>
        private static P5DeviceInfoPane instance;
        public static P5DeviceInfoPane GetInstance()
        {
            return instance;
        }

        public P5DeviceInfoPane()
            : base()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so GetInstance never hands out a pane whose
            // child controls are not yet built.
            instance = this;
        }

        public Image IPodImage
        {
            // Returns the picture chosen by the last UpdateIPod call, and null before the first
            // one.
            get { return this.picDeviceType.Image; }
        }

        public void ResetPane()
        {
            // Invoke needs a window handle, so the call is skipped before the control has one. The
            // designer already starts the panel hidden, so nothing is lost.
            if (this.IsHandleCreated)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.panelBase.Visible = false;
                });
            }
        }

        public void UpdateIPod()
        {
            // Does nothing at all when no device is present, leaving the panel as it was.
            if (Form1.IPod != null)
            {
                if ((int)Form1.IPod.DeviceInfo.Family == 2000) //IOS
                {

                    // Blocks the calling thread, checking every 100 ms, until the iOS connection
                    // reports connected. The method must therefore run off the UI thread, and it
                    // only returns once the device connects.
                    while (!Form1.IOSDeviceForDeepSearch.IsConnected)
                    {
                        Thread.Sleep(100);
                    }
                    this.Invoke((MethodInvoker)delegate
                    {
                        // Uses the second entry of ProductType as the type text.
                        this.deviceType.Text = Form1.IOSDeviceForDeepSearch.ProductType[1];
                    });
                    // Invoke is synchronous, so the text set just above is already in place when
                    // this check looks for "iPad" to choose the tablet or phone picture.
                    if(this.deviceType.Text.Contains("iPad"))
                    {

                        this.Invoke((MethodInvoker)delegate
                        {
                            this.picDeviceType.Image = Resources.iPad;
                        });
                    }
                    else
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.picDeviceType.Image = Resources.IPhone_ITouch;
                        });
                    }
                    
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.First) //1st/2nd generation
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Gen2;
                        this.deviceType.Text = "iPod (1st/2nd generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Second) //3rd generation
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Gen3;
                        this.deviceType.Text = "iPod (3rd generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Fourth) //4th generation
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Gen4;
                        this.deviceType.Text = "iPod (4th generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.FourthNew)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Gen4;
                        this.deviceType.Text = "iPod (4th generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Fifth)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Gen5;
                        this.deviceType.Text = "iPod (5th generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Sixth)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Gen6;
                        this.deviceType.Text = "iPod Classic";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Mini)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Mini;
                        this.deviceType.Text = "iPod Mini";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Nano1G)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Nano_Gen1;
                        this.deviceType.Text = "iPod Nano (1st generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Nano2G)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Nano_Gen2;
                        this.deviceType.Text = "iPod Nano (2nd generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Nano3G)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Nano_Gen3;
                        this.deviceType.Text = "iPod Nano (3rd generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Nano4G)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Nano_Gen4;
                        this.deviceType.Text = "iPod Nano (4th generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Nano5G)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Nano_Gen5;
                        this.deviceType.Text = "iPod Nano (5th generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Nano6G)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Nano_Gen6;
                        this.deviceType.Text = "iPod Nano (6th generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.ShuffleG1)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Shuffle_Gen1;
                        this.deviceType.Text = "iPod Shuffle (1st generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.ShuffleG2)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Shuffle_Gen2;
                        this.deviceType.Text = "iPod Shuffle (2nd generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.ShuffleG3)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Shuffle_Gen3;
                        this.deviceType.Text = "iPod Shuffle (3rd generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.ShuffleG4)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Shuffle_Gen4;
                        this.deviceType.Text = "iPod Shuffle (4th generation)";
                    });
                }
                else if (Form1.IPod.DeviceInfo.Family == IPodFamily.Unsupported)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Gen6;
                        this.deviceType.Text = "iPod Unknown: " + Form1.IPod.DeviceInfo.FamilyId;
                    });
                }
                else
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.picDeviceType.Image = Resources.iPod_Gen6;
                        this.deviceType.Text = "iPod Unknown: " + Form1.IPod.DeviceInfo.FamilyId;
                    });
                }

                // iOS devices are titled "<device name>'s <device class>". Other devices use the
                // text from the device object's own ToString.
                if (Form1.IsIOSDevice)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.deviceName.Text = string.Format("{0}'s {1}", Form1.IOSDeviceForDeepSearch.DeviceName, Form1.IOSDeviceForDeepSearch.DeviceClass);
                    });
                }
                else
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.deviceName.Text = Form1.IPod.ToString();
                    });
                }
                // The serial number and version come from DeviceInfo for every family, including
                // iOS.
                this.Invoke((MethodInvoker)delegate
                {
                    this.deviceSerialNumber.Text = Form1.IPod.DeviceInfo.SerialNumber;
                    this.deviceVersion.Text = Form1.IPod.DeviceInfo.Version;
                });
                // Multiplying by 1.0 makes the division floating point, so the free share is kept
                // as a fraction instead of being cut to a whole number. The used share is 1 minus
                // that fraction.
                double usedFraction = 1.0 - (Form1.IPod.FileSystem.AvailableFreeSpace * 1.0) / Form1.IPod.FileSystem.TotalSize;

                // Scales the used share to the 240-pixel width that the bar and its background
                // have in the designer. For example, 2 GB free of 8 GB gives 1 − 0.25 = 0.75 and a
                // 180-pixel bar, with the empty background image showing beyond it.
                int capacityBarWidth = (int)(usedFraction * 240.0);

                this.Invoke((MethodInvoker)delegate
                {
                    this.deviceCapacityBar.Width = capacityBarWidth;
                    // Reads as the free size, the localized "free of" text, then the total. Both
                    // sizes are formatted by Helpers.GetFileSizeString with a second argument of
                    // 1.
                    this.deviceCapacity.Text = string.Format("{0} {1} {2}", Helpers.GetFileSizeString(Form1.IPod.FileSystem.AvailableFreeSpace, 1), S.P5Free_of, Helpers.GetFileSizeString(Form1.IPod.FileSystem.TotalSize, 1));
                    // Shown last, so the panel never appears with a mix of old and new values.
                    this.panelBase.Visible = true;
                });
            }
        }

    }
}
