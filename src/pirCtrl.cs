/*
 * A WinForms control that shows and edits the settings of a PIR sensor module through the CIO
 * handle and the AIProtocol and DIOProtocol helpers. The constructor stores the handle, builds the
 * controls, hides the humidity, display-format, sensor-output and AC widgets for a "PIR130"
 * module, and then reads the current PIR and alarm settings from the device into the controls.
 * UpdateIOStatus is public and is meant to be called repeatedly from outside: it reads the analog
 * channels and then refreshes the relay, alarm, PIR and AC labels through GetAlarmDIOStatus(1).
 * The Apply and Set Alarm buttons write the combo and text values to the device and then read them
 * back, so the controls end up showing what the device holds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;


namespace LANNOTRA
{
    public class pirCtrl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Set in the constructor to the executing assembly's simple name; assemVer receives its
        /// version string.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        /// <summary>
        /// Device handle used by every protocol call except the analog reads in UpdateIOStatus,
        /// which use that method's io argument; useProtocol and module.ID are also read from it.
        /// </summary>
        private CIO gIO;
        private bool OffLineFlag = false;
        /// <summary>
        /// Only onColor and offColor are read, as background colours for the PIR and AC status
        /// labels; all four are assigned after InitializeComponent.
        /// </summary>
        private Color offColor;
        private Color onColor;
        private Color offForeColor;
        private Color onForeColor;
        private Label lbReadDI;
        private Label lbPIRStatus;
        private CheckBox ckPirRelay;
        private ComboBox cboLux;
        private Label lbTemperature;
        private Label lbAI;
        private Button btnSetAlarm;
        private Label lbHi;
        private TextBox txtAlarmLimit;
        private Label lbAlarmMode;
        private ComboBox cboAlarmMode;
        private Label lbLuminance;
        private Label lbSensitivity;
        private ComboBox cboSensitivity;
        private Label lbOnTime;
        private ComboBox cboRelayON;
        private Label lbSec;
        private Label label1;
        private Label lbBuzzer;
        private ComboBox cboBuzzer;
        private Button btnPir;
        private Button btnClearLatch;
        private Label lbAlarmStatus;
        private System.Windows.Forms.PictureBox pF;
        private System.Windows.Forms.RadioButton rdoF;
        private System.Windows.Forms.PictureBox pC;
        private System.Windows.Forms.RadioButton rdoC;
        private System.Windows.Forms.Label lbDisplayFormat;
        private Label lbHumidity;
        private Label lbHumidityVal;
        private Label lbSensorout;
        private ComboBox cboSensorOut;
        private Label lbAC;
        private Label lbACStatus;

        public pirCtrl(CIO io, bool ifOffline)
        {
            //取得組件的版本資訊
            Assembly assem = Assembly.GetExecutingAssembly ();
            // This local shadows the public field of the same name, so the field has to be written
            // through this.
            System.Reflection.AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            //初始IO資訊
            this.gIO = io;
            this.OffLineFlag = ifOffline;

            //UI初始
            InitializeComponent();

            // PIR130 has no humidity channel, display format, sensor output or AC input, so those
            // widgets are hidden; the humidity read in UpdateIOStatus also runs only for PIR230.
            if (io.module.ID == "PIR130")
            {
                lbDisplayFormat.Visible = false;
                rdoC.Visible = false;
                rdoF.Visible = false;
                pC.Visible = false;
                pF.Visible = false;
                lbHumidity.Visible = false;
                lbHumidityVal.Visible = false;
                lbSensorout.Visible = false;
                cboSensorOut.Visible = false;
                lbAC.Visible = false;
                lbACStatus.Visible = false;
            }

            onColor = Color.Lime;
            onForeColor = Color.DimGray;
            offColor = Color.FromArgb(0, 64, 0);
            offForeColor = Color.LightGray;

            // Both reads need gIO and the controls from InitializeComponent, so they must come
            // last; GetAlarmConfig also selects the alarm mode combo through GetAlarmDIOStatus(0).
            LoadPIRConfig();
            GetAlarmConfig();
            

        }

        public void UpdateIOStatus(CIO io)
        {
            short ret = 0;
            short ch_no = 0;
            short wType = 0;
            CmdDebug cmdTime = new CmdDebug("ReadAI");
            float fValue = 0;
            short iValue = 0;
            short dataFormat = 0;

            // With useProtocol 1 or above the raw integer is used and shown as hex plus the value
            // divided by 100, so iValue 2534 displays as "09E6 [025.34]"; otherwise the float is
            // shown as returned.
            if (gIO.useProtocol >= 1)
                dataFormat = 2;
            else
                dataFormat = 0;
           
            // On PIR230 the temperature comes from channel 0 while rdoC is checked (its designer
            // default) and from channel 1 otherwise, and humidity comes from channel 2.
            if (gIO.module.ID == "PIR230")
            {
                if (rdoC.Checked)
                {
                    ret = AIProtocol.ReadAI(io, ref cmdTime, 0, dataFormat, wType, ref fValue, ref iValue);
                }

                else
                {
                    ret = AIProtocol.ReadAI(io, ref cmdTime, 1, dataFormat, wType, ref fValue, ref iValue);
                }
                if (ret == 0)
                {
                    if (gIO.useProtocol >= 1)
                        lbAI.Text = string.Format("{0:X4} [{1:000.00}]", iValue, iValue / 100f);
                    else
                        lbAI.Text = string.Format("{0}", fValue);
                }
                else
                {
                    // A failed read blanks the label so a stale value is not left on screen.
                    lbAI.Text = "";
                }

                ret = AIProtocol.ReadAI(io, ref cmdTime, 2, dataFormat, wType, ref fValue, ref iValue);
                if (ret == 0)
                {
                    if (gIO.useProtocol >= 1)
                        lbHumidityVal.Text = string.Format("{0:X4} [{1:000.00}]", iValue, iValue / 100f);
                    else
                        lbHumidityVal.Text = string.Format("{0}", fValue);
                }
                else
                {
                    lbHumidityVal.Text = "";
                }

                
            }
            else
            {
                // Modules other than PIR230 have a single analog reading, on channel 0.
                ret = AIProtocol.ReadAI(io, ref cmdTime, ch_no, dataFormat, wType, ref fValue, ref iValue);
                if (ret == 0)
                {
                    if (gIO.useProtocol >= 1)
                        lbAI.Text = string.Format("{0:X4} [{1:000.00}]", iValue, iValue / 100f);
                    else
                        lbAI.Text = string.Format("{0}", fValue);
                }
                else
                {
                    lbAI.Text = "";
                }
                

            }             

            // Action 1 refreshes the relay, alarm and input labels on every status update.
            GetAlarmDIOStatus(1);
        }

        private void btnSetAlarm_Click (object sender, EventArgs e) 
        {
            UpdateAlarmConfig();
        }

        /// <summary>
        /// The alarm mode combo index picks the call: 0 disables the alarm, 1 and 2 enable it with
        /// "M" or "L" from modes. With no selection (-1) neither call runs, and only the limit is
        /// written.
        /// </summary>
        private void UpdateAlarmConfig()
        {
            float lfhAlarmLimit =0;
            short AlarmMode = 0;
            string[] modes = new string[] { "D", "M", "L" };

            short ret = -1;
            CmdDebug cmdTime = new CmdDebug("");  
        
            AlarmMode = (short)cboAlarmMode.SelectedIndex;
            if (AlarmMode == 0)
            {              
                cmdTime = new CmdDebug("DisableAI_Alarm");
                ret = AIProtocol.DisableAI_Alarm(gIO, ref cmdTime, -1, -1);
            }

            else if (AlarmMode > 0)
            {                
                cmdTime = new CmdDebug("EnableSimpleAI_Alarm");
                ret = AIProtocol.EnableSimpleAI_Alarm(gIO, ref cmdTime, modes[AlarmMode]);
            }
            
            // The limit is sent as-is when useProtocol is 0 and multiplied by 100 otherwise, so
            // "30.5" becomes 3050; GetAlarmConfig divides by 100 on the way back.
            if (gIO.useProtocol == 0)
                lfhAlarmLimit = Utility.Str2Float(txtAlarmLimit.Text);
            else
                lfhAlarmLimit = Utility.Str2Float(txtAlarmLimit.Text)*100;
            cmdTime = new CmdDebug("Set_High_AlarmLimit");
            ret = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdTime, -1, 2, 1, lfhAlarmLimit);
            

          

            // Reads the limit and mode back so the text box and combo show the stored values.
            GetAlarmConfig();

        }

        /// <summary>
        /// On a failed limit read the text box keeps its previous text; the returned code is that
        /// of the limit read, not of the mode read that follows.
        /// </summary>
        public short GetAlarmConfig()
        {
            short ret = 0;
            float fhAlarmLimit = 0;   

            CmdDebug cmdTime = new CmdDebug("Get_High_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdTime, -1, 1, ref fhAlarmLimit);
            if (ret == 0)
            {
                if (gIO.useProtocol == 0)
                    txtAlarmLimit.Text = fhAlarmLimit.ToString();
                else
                    txtAlarmLimit.Text = (fhAlarmLimit/100).ToString();
            }

            

            GetAlarmDIOStatus(0);

            return ret;
        }

        /// <summary>
        /// Action 0 only selects the alarm mode combo, so the device mode must lie in 0 to 2 to
        /// match its three items. Any other action redraws the alarm label, relay box and PIR/AC
        /// labels. In that branch ret is overwritten by the high-alarm read and that result is
        /// returned.
        /// </summary>
        public short GetAlarmDIOStatus(int action) //action = 0: reloadconfig, 1:update status
        {
            short ret = 0;
            short Mode = 0;
            short AlarmStatus = 0;
            short PirStatus = 0;

            CmdDebug cmdTime = new CmdDebug("GetAlarmStatus_DIO");
            
            ret = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmdTime, ref Mode, ref AlarmStatus, ref PirStatus);
            if (ret == 0)
            {
                if (action == 0)
                    cboAlarmMode.SelectedIndex = Mode;
                else
                {
                    cmdTime = new CmdDebug("PIR_High_AlarmON");
                    short on = 0;
                    ret = AIProtocol.GetPIR_High_AlarmON(gIO, ref cmdTime, ref on);

                    // A zero alarm status means the relay is off, and the alarm label is cleared
                    // whatever the other flags say.
                    if (AlarmStatus == 0)
                    {
                        ckPirRelay.Checked = false;
                        ckPirRelay.Text = "Relay OFF";
                        lbAlarmStatus.BackColor = Color.Transparent;
                        lbAlarmStatus.Text = "";
                    }
                    else
                    {
                        // The red alarm label appears only while the temperature high alarm is on;
                        // its text depends on mode 1 (momentary) or 2 (latched).
                        if (on == 0)
                        {
                            lbAlarmStatus.BackColor = Color.Transparent;
                            lbAlarmStatus.Text = "";
                        }
                        else
                        {
                            lbAlarmStatus.BackColor = Color.Red;
                            if (Mode == 1)
                                lbAlarmStatus.Text = "Alarm ON";
                            else if (Mode == 2)
                                lbAlarmStatus.Text = "Alarm Latched";
                        }
                        ckPirRelay.Checked = true;
                        // The caption names the relay's source from the PIR bit and the
                        // temperature flag; for any other combination, such as PirStatus 2 with
                        // the flag 0, the previous caption stays.
                        if (PirStatus == 1 && on == 0)
                            ckPirRelay.Text = "Relay ON [PIR]";
                        else if (PirStatus == 0 && on == 1)
                            ckPirRelay.Text = "Relay ON [Temperature]";
                        else if (PirStatus == 1 && on == 1)
                            ckPirRelay.Text = "Relay ON [PIR + Temperature]";
                    }

                    

                    // PirStatus packs two inputs, bit 0 for PIR motion and bit 1 for the AC input,
                    // so 2 shows PIR OFF and AC ON; values outside 0 to 3 leave both labels
                    // unchanged.
                    if (PirStatus == 0)
                    {
                        lbPIRStatus.Text = "OFF";
                        lbPIRStatus.BackColor = offColor;
                        lbACStatus.Text = "OFF";
                        lbACStatus.BackColor = offColor;
                    }
                    else if (PirStatus == 1)
                    {
                        lbPIRStatus.Text = "ON";
                        lbPIRStatus.BackColor = onColor;
                        lbACStatus.Text = "OFF";
                        lbACStatus.BackColor = offColor;
                    }
                    else if (PirStatus == 2)
                    {
                        lbPIRStatus.Text = "OFF";
                        lbPIRStatus.BackColor = offColor;
                        lbACStatus.Text = "ON";
                        lbACStatus.BackColor = onColor;
                    }
                    else if (PirStatus == 3)
                    {
                        lbPIRStatus.Text = "ON";
                        lbPIRStatus.BackColor = onColor;
                        lbACStatus.Text = "ON";
                        lbACStatus.BackColor = onColor;
                    }
                }
                
            }


            return ret;
        }

        /// <summary>
        /// Each setting is read on its own, and a failed read leaves only that combo untouched. The
        /// device value is used directly as the combo index, so a relay on-time value of 3 selects
        /// the "8" item.
        /// </summary>
        private void LoadPIRConfig()
        {
            short ret = -1;
            short pV = 0;
             
            //Sensitivity
            CmdDebug cmdTime = new CmdDebug("Get");
            ret = DIOProtocol.Get_PIR_Sensitivity(gIO, ref cmdTime, ref pV);
            if (ret == 0)
                cboSensitivity.SelectedIndex = pV;
             
            //LUX
            pV = 0;
            cmdTime = new CmdDebug("Get");
            ret = DIOProtocol.GetPIR_Luminance(gIO, ref cmdTime, ref pV);
                if (ret == 0)
                    cboLux.SelectedIndex = pV;

                //ON Time
                pV = 0;
                cmdTime = new CmdDebug("Get");
                ret = DIOProtocol.GetPIR_ONDelayTime(gIO, ref cmdTime, ref pV);
                if (ret == 0)
                    cboRelayON.SelectedIndex = pV;

                //Buzzer
                pV = 0;
                cmdTime = new CmdDebug("Get");
                ret = DIOProtocol.GetPIR_BuzzerMode(gIO, ref cmdTime, ref pV);
                if (ret == 0)
                {
                    // The buzzer value packs two flags, bit 0 for the buzzer and bit 1 for sensor
                    // output, so 2 means buzzer disabled and sensor output enabled. Values outside
                    // 0 to 3 change neither combo.
                    switch (pV)
                    {
                        case 0:
                            cboBuzzer.SelectedIndex = 0;
                            cboSensorOut.SelectedIndex = 0;
                            break;
                        case 1:
                            cboBuzzer.SelectedIndex = 1;
                            cboSensorOut.SelectedIndex = 0;
                            break;
                        case 2:
                            cboBuzzer.SelectedIndex = 0;
                            cboSensorOut.SelectedIndex = 1;
                            break;
                        case 3:
                            cboBuzzer.SelectedIndex = 1;
                            cboSensorOut.SelectedIndex = 1;
                            break;
                    }
                }
         
        }

        /// <summary>
        /// Writes each combo's selected index as the device value, mirroring LoadPIRConfig, then
        /// reloads so the combos show what the device accepted.
        /// </summary>
        private void UpdatePIRConfig()
        {
            short ret = -1;
            short pV = 0;
            short pS = 0;
         
            //Sensitivity
            pV = (short)cboSensitivity.SelectedIndex;
            CmdDebug cmdTime = new CmdDebug("Set");            
            ret = DIOProtocol.Set_PIR_Sensitivity(gIO, ref cmdTime, pV);
            
            //LUX
            pV = (short)cboLux.SelectedIndex;
            cmdTime = new CmdDebug("Set");
            ret = DIOProtocol.SetPIR_Luminance(gIO, ref cmdTime, pV);
                
            //ON Time
            pV = (short)cboRelayON.SelectedIndex;
            cmdTime = new CmdDebug("Set");
            ret = DIOProtocol.SetPIR_ONDelayTime(gIO, ref cmdTime, pV);
                
            //Buzzer
            pV = (short)cboBuzzer.SelectedIndex;
            // Only PIR230 has a sensor output; on other modules pS stays 0, so its bit is always
            // sent clear.
            if (gIO.module.ID == "PIR230")
            {
                pS = (short)cboSensorOut.SelectedIndex;
            }
            // Packs the two flags as LoadPIRConfig unpacks them: buzzer Enable (1) with sensor
            // output Enable (1) gives 2*1+1 = 3.
            short mode = (short)(pS * 2 + pV);

            cmdTime = new CmdDebug("Set");
            // The buzzer mode is not written if either combo has no selection (index -1).
            if (pV >= 0 && pS >= 0)
                ret = DIOProtocol.SetPIR_BuzzerMode(gIO, ref cmdTime, mode);

            LoadPIRConfig();
        }
        
        private void btnPir_Click(object sender, EventArgs e)
        {
            UpdatePIRConfig();
        }

        private void btnClearLatch_Click(object sender, EventArgs e)
        {
            short ret = -1;

            CmdDebug cmdTime = new CmdDebug("Set");
            // The result is not checked; the alarm label only changes at the next UpdateIOStatus,
            // which calls GetAlarmDIOStatus(1).
            ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdTime, 1, -1);
        }

        #region Windows 表單設計工具產生的程式碼
        //UserControl 覆寫 Dispose 以清除元件清單。
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created components; the child controls are released
            // by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //組件設計工具所需的
        //這一區域的程式碼使用 Windows 表單設計工具修改
        //不要使用程式碼編輯器修改這些內容。
        private System.ComponentModel.IContainer components = null;

        //注意: 下列程序為組件設計工具所需的
        //  您可以使用 Windows 表單設計工具修改，但
        //  請不要使用程式碼編輯器加以修改。
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LANNOTRA.pirCtrl));
            this.lbReadDI = new System.Windows.Forms.Label();
            this.lbPIRStatus = new System.Windows.Forms.Label();
            this.ckPirRelay = new System.Windows.Forms.CheckBox();
            this.cboLux = new System.Windows.Forms.ComboBox();
            this.lbTemperature = new System.Windows.Forms.Label();
            this.lbAI = new System.Windows.Forms.Label();
            this.btnSetAlarm = new System.Windows.Forms.Button();
            this.lbHi = new System.Windows.Forms.Label();
            this.txtAlarmLimit = new System.Windows.Forms.TextBox();
            this.lbAlarmMode = new System.Windows.Forms.Label();
            this.cboAlarmMode = new System.Windows.Forms.ComboBox();
            this.lbLuminance = new System.Windows.Forms.Label();
            this.lbSensitivity = new System.Windows.Forms.Label();
            this.cboSensitivity = new System.Windows.Forms.ComboBox();
            this.lbOnTime = new System.Windows.Forms.Label();
            this.cboRelayON = new System.Windows.Forms.ComboBox();
            this.lbSec = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbBuzzer = new System.Windows.Forms.Label();
            this.cboBuzzer = new System.Windows.Forms.ComboBox();
            this.btnPir = new System.Windows.Forms.Button();
            this.btnClearLatch = new System.Windows.Forms.Button();
            this.lbAlarmStatus = new System.Windows.Forms.Label();
            this.pF = new System.Windows.Forms.PictureBox();
            this.rdoF = new System.Windows.Forms.RadioButton();
            this.pC = new System.Windows.Forms.PictureBox();
            this.rdoC = new System.Windows.Forms.RadioButton();
            this.lbDisplayFormat = new System.Windows.Forms.Label();
            this.lbHumidity = new System.Windows.Forms.Label();
            this.lbHumidityVal = new System.Windows.Forms.Label();
            this.lbSensorout = new System.Windows.Forms.Label();
            this.cboSensorOut = new System.Windows.Forms.ComboBox();
            this.lbAC = new System.Windows.Forms.Label();
            this.lbACStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbReadDI
            // 
            this.lbReadDI.Location = new System.Drawing.Point(8, 106);
            this.lbReadDI.Name = "lbReadDI";
            this.lbReadDI.Size = new System.Drawing.Size(94, 20);
            this.lbReadDI.Text = "PIR Status";
            // 
            // lbPIRStatus
            // 
            this.lbPIRStatus.BackColor = System.Drawing.Color.DimGray;
            this.lbPIRStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbPIRStatus.ForeColor = System.Drawing.Color.White;
            this.lbPIRStatus.Location = new System.Drawing.Point(133, 106);
            this.lbPIRStatus.Name = "lbPIRStatus";
            this.lbPIRStatus.Size = new System.Drawing.Size(134, 20);
            this.lbPIRStatus.Text = "0";
            this.lbPIRStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ckPirRelay
            // 
            this.ckPirRelay.Enabled = false;
            this.ckPirRelay.Location = new System.Drawing.Point(316, 106);
            this.ckPirRelay.Name = "ckPirRelay";
            this.ckPirRelay.Size = new System.Drawing.Size(296, 23);
            this.ckPirRelay.TabIndex = 82;
            this.ckPirRelay.Text = "Relay Status";
            // 
            // cboLux
            // 
            this.cboLux.Items.Add("Disable");
            this.cboLux.Items.Add("100 ");
            this.cboLux.Items.Add("200 ");
            this.cboLux.Items.Add("500 ");
            this.cboLux.Items.Add("1000 ");
            this.cboLux.Location = new System.Drawing.Point(133, 220);
            this.cboLux.Name = "cboLux";
            this.cboLux.Size = new System.Drawing.Size(135, 23);
            this.cboLux.TabIndex = 83;
            // 
            // lbTemperature
            // 
            this.lbTemperature.Location = new System.Drawing.Point(7, 11);
            this.lbTemperature.Name = "lbTemperature";
            this.lbTemperature.Size = new System.Drawing.Size(94, 20);
            this.lbTemperature.Text = "Temperature";
            // 
            // lbAI
            // 
            this.lbAI.BackColor = System.Drawing.Color.DimGray;
            this.lbAI.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbAI.ForeColor = System.Drawing.Color.White;
            this.lbAI.Location = new System.Drawing.Point(133, 11);
            this.lbAI.Name = "lbAI";
            this.lbAI.Size = new System.Drawing.Size(134, 20);
            this.lbAI.Text = "0";
            this.lbAI.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new System.Drawing.Point(316, 69);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new System.Drawing.Size(92, 23);
            this.btnSetAlarm.TabIndex = 88;
            this.btnSetAlarm.Text = "Set Alarm";
            this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
            // 
            // lbHi
            // 
            this.lbHi.Location = new System.Drawing.Point(7, 41);
            this.lbHi.Name = "lbHi";
            this.lbHi.Size = new System.Drawing.Size(125, 20);
            this.lbHi.Text = "High Alarm Limit";
            // 
            // txtAlarmLimit
            // 
            this.txtAlarmLimit.Location = new System.Drawing.Point(133, 38);
            this.txtAlarmLimit.Name = "txtAlarmLimit";
            this.txtAlarmLimit.Size = new System.Drawing.Size(134, 23);
            this.txtAlarmLimit.TabIndex = 91;
            // 
            // lbAlarmMode
            // 
            this.lbAlarmMode.Location = new System.Drawing.Point(8, 72);
            this.lbAlarmMode.Name = "lbAlarmMode";
            this.lbAlarmMode.Size = new System.Drawing.Size(92, 20);
            this.lbAlarmMode.Text = "Alarm Mode";
            // 
            // cboAlarmMode
            // 
            this.cboAlarmMode.Items.Add("Disable");
            this.cboAlarmMode.Items.Add("Momentary");
            this.cboAlarmMode.Items.Add("Latch");
            this.cboAlarmMode.Location = new System.Drawing.Point(133, 69);
            this.cboAlarmMode.Name = "cboAlarmMode";
            this.cboAlarmMode.Size = new System.Drawing.Size(134, 23);
            this.cboAlarmMode.TabIndex = 95;
            // 
            // lbLuminance
            // 
            this.lbLuminance.Location = new System.Drawing.Point(8, 220);
            this.lbLuminance.Name = "lbLuminance";
            this.lbLuminance.Size = new System.Drawing.Size(121, 20);
            this.lbLuminance.Text = "PIR Luminance";
            // 
            // lbSensitivity
            // 
            this.lbSensitivity.Location = new System.Drawing.Point(8, 191);
            this.lbSensitivity.Name = "lbSensitivity";
            this.lbSensitivity.Size = new System.Drawing.Size(121, 20);
            this.lbSensitivity.Text = "PIR Sensitivity";
            // 
            // cboSensitivity
            // 
            this.cboSensitivity.Items.Add("0");
            this.cboSensitivity.Items.Add("1");
            this.cboSensitivity.Items.Add("2");
            this.cboSensitivity.Items.Add("3");
            this.cboSensitivity.Items.Add("4");
            this.cboSensitivity.Items.Add("5");
            this.cboSensitivity.Items.Add("6");
            this.cboSensitivity.Items.Add("7");
            this.cboSensitivity.Items.Add("8");
            this.cboSensitivity.Items.Add("9");
            this.cboSensitivity.Location = new System.Drawing.Point(133, 191);
            this.cboSensitivity.Name = "cboSensitivity";
            this.cboSensitivity.Size = new System.Drawing.Size(134, 23);
            this.cboSensitivity.TabIndex = 99;
            // 
            // lbOnTime
            // 
            this.lbOnTime.Location = new System.Drawing.Point(8, 249);
            this.lbOnTime.Name = "lbOnTime";
            this.lbOnTime.Size = new System.Drawing.Size(121, 20);
            this.lbOnTime.Text = "Relay ON Time";
            // 
            // cboRelayON
            // 
            this.cboRelayON.Items.Add("2");
            this.cboRelayON.Items.Add("4");
            this.cboRelayON.Items.Add("6");
            this.cboRelayON.Items.Add("8");
            this.cboRelayON.Items.Add("16");
            this.cboRelayON.Items.Add("33");
            this.cboRelayON.Items.Add("49");
            this.cboRelayON.Items.Add("66");
            this.cboRelayON.Items.Add("131");
            this.cboRelayON.Items.Add("262");
            this.cboRelayON.Items.Add("393");
            this.cboRelayON.Items.Add("524");
            this.cboRelayON.Items.Add("1049");
            this.cboRelayON.Items.Add("2097");
            this.cboRelayON.Items.Add("3146");
            this.cboRelayON.Items.Add("4194");
            this.cboRelayON.Location = new System.Drawing.Point(133, 249);
            this.cboRelayON.Name = "cboRelayON";
            this.cboRelayON.Size = new System.Drawing.Size(135, 23);
            this.cboRelayON.TabIndex = 102;
            // 
            // lbSec
            // 
            this.lbSec.Location = new System.Drawing.Point(274, 249);
            this.lbSec.Name = "lbSec";
            this.lbSec.Size = new System.Drawing.Size(36, 20);
            this.lbSec.Text = "Sec";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(274, 220);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 20);
            this.label1.Text = "LUX";
            // 
            // lbBuzzer
            // 
            this.lbBuzzer.Location = new System.Drawing.Point(8, 278);
            this.lbBuzzer.Name = "lbBuzzer";
            this.lbBuzzer.Size = new System.Drawing.Size(121, 20);
            this.lbBuzzer.Text = "Buzzer Operation";
            // 
            // cboBuzzer
            // 
            this.cboBuzzer.Items.Add("Disable");
            this.cboBuzzer.Items.Add("Enable");
            this.cboBuzzer.Location = new System.Drawing.Point(133, 278);
            this.cboBuzzer.Name = "cboBuzzer";
            this.cboBuzzer.Size = new System.Drawing.Size(134, 23);
            this.cboBuzzer.TabIndex = 109;
            // 
            // btnPir
            // 
            this.btnPir.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.btnPir.Location = new System.Drawing.Point(329, 278);
            this.btnPir.Name = "btnPir";
            this.btnPir.Size = new System.Drawing.Size(133, 37);
            this.btnPir.TabIndex = 121;
            this.btnPir.Text = "Apply";
            this.btnPir.Click += new System.EventHandler(this.btnPir_Click);
            // 
            // btnClearLatch
            // 
            this.btnClearLatch.Location = new System.Drawing.Point(414, 69);
            this.btnClearLatch.Name = "btnClearLatch";
            this.btnClearLatch.Size = new System.Drawing.Size(113, 23);
            this.btnClearLatch.TabIndex = 122;
            this.btnClearLatch.Text = "Clear Latch";
            this.btnClearLatch.Click += new System.EventHandler(this.btnClearLatch_Click);
            // 
            // lbAlarmStatus
            // 
            this.lbAlarmStatus.BackColor = System.Drawing.Color.Red;
            this.lbAlarmStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.lbAlarmStatus.ForeColor = System.Drawing.Color.White;
            this.lbAlarmStatus.Location = new System.Drawing.Point(316, 38);
            this.lbAlarmStatus.Name = "lbAlarmStatus";
            this.lbAlarmStatus.Size = new System.Drawing.Size(206, 22);
            this.lbAlarmStatus.Text = "ddd";
            this.lbAlarmStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pF
            // 
            this.pF.Image = ((System.Drawing.Image)(resources.GetObject("pF.Image")));
            this.pF.Location = new System.Drawing.Point(500, 8);
            this.pF.Name = "pF";
            this.pF.Size = new System.Drawing.Size(22, 22);
            this.pF.Visible = false;
            // 
            // rdoF
            // 
            this.rdoF.Location = new System.Drawing.Point(479, 10);
            this.rdoF.Name = "rdoF";
            this.rdoF.Size = new System.Drawing.Size(20, 19);
            this.rdoF.TabIndex = 139;
            this.rdoF.TabStop = false;
            this.rdoF.Visible = false;
            // 
            // pC
            // 
            this.pC.Image = ((System.Drawing.Image)(resources.GetObject("pC.Image")));
            this.pC.Location = new System.Drawing.Point(427, 9);
            this.pC.Name = "pC";
            this.pC.Size = new System.Drawing.Size(22, 22);
            this.pC.Visible = false;
            // 
            // rdoC
            // 
            this.rdoC.Checked = true;
            this.rdoC.Location = new System.Drawing.Point(406, 11);
            this.rdoC.Name = "rdoC";
            this.rdoC.Size = new System.Drawing.Size(20, 19);
            this.rdoC.TabIndex = 138;
            this.rdoC.Visible = false;
            // 
            // lbDisplayFormat
            // 
            this.lbDisplayFormat.Location = new System.Drawing.Point(296, 11);
            this.lbDisplayFormat.Name = "lbDisplayFormat";
            this.lbDisplayFormat.Size = new System.Drawing.Size(101, 20);
            this.lbDisplayFormat.Text = "Display Format";
            this.lbDisplayFormat.Visible = false;
            // 
            // lbHumidity
            // 
            this.lbHumidity.Location = new System.Drawing.Point(8, 162);
            this.lbHumidity.Name = "lbHumidity";
            this.lbHumidity.Size = new System.Drawing.Size(94, 20);
            this.lbHumidity.Text = "Humidity";
            // 
            // lbHumidityVal
            // 
            this.lbHumidityVal.BackColor = System.Drawing.Color.DimGray;
            this.lbHumidityVal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbHumidityVal.ForeColor = System.Drawing.Color.White;
            this.lbHumidityVal.Location = new System.Drawing.Point(133, 162);
            this.lbHumidityVal.Name = "lbHumidityVal";
            this.lbHumidityVal.Size = new System.Drawing.Size(134, 20);
            this.lbHumidityVal.Text = "0";
            this.lbHumidityVal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbSensorout
            // 
            this.lbSensorout.Location = new System.Drawing.Point(8, 307);
            this.lbSensorout.Name = "lbSensorout";
            this.lbSensorout.Size = new System.Drawing.Size(121, 20);
            this.lbSensorout.Text = "Sensor Output";
            // 
            // cboSensorOut
            // 
            this.cboSensorOut.Items.Add("Disable");
            this.cboSensorOut.Items.Add("Enable");
            this.cboSensorOut.Location = new System.Drawing.Point(133, 307);
            this.cboSensorOut.Name = "cboSensorOut";
            this.cboSensorOut.Size = new System.Drawing.Size(134, 23);
            this.cboSensorOut.TabIndex = 148;
            // 
            // lbAC
            // 
            this.lbAC.Location = new System.Drawing.Point(8, 134);
            this.lbAC.Name = "lbAC";
            this.lbAC.Size = new System.Drawing.Size(94, 20);
            this.lbAC.Text = "AC Input";
            // 
            // lbACStatus
            // 
            this.lbACStatus.BackColor = System.Drawing.Color.DimGray;
            this.lbACStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbACStatus.ForeColor = System.Drawing.Color.White;
            this.lbACStatus.Location = new System.Drawing.Point(133, 134);
            this.lbACStatus.Name = "lbACStatus";
            this.lbACStatus.Size = new System.Drawing.Size(134, 20);
            this.lbACStatus.Text = "0";
            this.lbACStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pirCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbAC);
            this.Controls.Add(this.lbACStatus);
            this.Controls.Add(this.lbSensorout);
            this.Controls.Add(this.cboSensorOut);
            this.Controls.Add(this.lbHumidity);
            this.Controls.Add(this.lbHumidityVal);
            this.Controls.Add(this.pF);
            this.Controls.Add(this.rdoF);
            this.Controls.Add(this.pC);
            this.Controls.Add(this.rdoC);
            this.Controls.Add(this.lbDisplayFormat);
            this.Controls.Add(this.lbAlarmStatus);
            this.Controls.Add(this.btnClearLatch);
            this.Controls.Add(this.btnPir);
            this.Controls.Add(this.lbBuzzer);
            this.Controls.Add(this.cboBuzzer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbSec);
            this.Controls.Add(this.lbOnTime);
            this.Controls.Add(this.cboRelayON);
            this.Controls.Add(this.lbSensitivity);
            this.Controls.Add(this.cboSensitivity);
            this.Controls.Add(this.lbLuminance);
            this.Controls.Add(this.cboAlarmMode);
            this.Controls.Add(this.lbAlarmMode);
            this.Controls.Add(this.txtAlarmLimit);
            this.Controls.Add(this.lbHi);
            this.Controls.Add(this.btnSetAlarm);
            this.Controls.Add(this.lbTemperature);
            this.Controls.Add(this.lbAI);
            this.Controls.Add(this.cboLux);
            this.Controls.Add(this.ckPirRelay);
            this.Controls.Add(this.lbReadDI);
            this.Controls.Add(this.lbPIRStatus);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "pirCtrl";
            this.Size = new System.Drawing.Size(644, 340);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
