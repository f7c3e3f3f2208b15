/*
 * Edits the saved connection settings: the server address, user name, password, update period, and
 * warning and alarm latency levels. It then writes them back through StorageViewConfig.
 * getConfigureTool is the only way to get the form; it reuses or builds the single instance,
 * reloads the saved config and copies it into the controls. The connect button or Enter runs
 * ConnectClick, which compares the controls with the static config and calls saveConfig only when
 * something differs. saveConfig turns the typed address into a service address and writes the new
 * config. checkLevels keeps the connect button disabled while the warning level is not below the
 * alarm level.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Diagnostics;
using StorageViewCommon;

namespace StorageView
{
    /// <summary>
    /// Settings dialog with at most one live instance. getConfigureTool hands it out, and closing
    /// the form clears the static reference so the next call builds a new one.
    /// </summary>
    public class ConfigureTool : Form
    {
        /// <summary>
        /// Shared by every caller and replaced by both getConfigureTool and saveConfig.
        /// ConnectClick compares the controls against whatever it holds, so a null here makes every
        /// connect attempt save.
        /// </summary>
        public static ConfigOptions config;

        private System.ComponentModel.IContainer components;
        private TextBox webAdressText;
        private Label addressLabel;
        private Label label2;
        private TextBox userNameText;
        private Label label3;
        private TextBox passwordText;
        private Label label1;
        private PictureBox pictureBox13;
        private Label label4;
        private ComboBox collectionPeriod;
        private ComboBox maxUtilization;
        private Label label6;
        private ComboBox minUtilization;
        private Label label7;
        private ErrorProvider errorProvider1;
        private Button btnConnect;
        public static string STORAGEVIEW_IMMEDIATE_COLLECT_EVENT_NAME = @"Global\StorageViewImmediateCollectEvent";

        /// <summary>
        /// Stays true while InitializeComponent fills the combo boxes, so their
        /// SelectedIndexChanged handlers skip checkLevels until construction is done.
        /// </summary>
        private bool loading = true;
                
        /// <summary>
        /// The single live instance. It is cleared only by the FormClosed handler, so hiding the
        /// form keeps it alive for reuse.
        /// </summary>
        static private ConfigureTool form = null;

        /// <summary>
        /// Private, so instances come only from getConfigureTool.
        /// </summary>
        private ConfigureTool()
        {
            InitializeComponent();

            // Cleared only after InitializeComponent returns, so SelectedIndexChanged events
            // raised while the designer code fills the combos do not run checkLevels.
            loading = false;
        }

        /// <summary>
        /// An existing form is reused, but the config is reloaded on every call, so fields are
        /// reset to the saved values. If loading fails, the error is logged and the combos get
        /// their defaults. DialogResult is set to Cancel so that closing without saving reports
        /// Cancel.
        /// </summary>
        public static ConfigureTool getConfigureTool()
        {
            // A form kept alive by Hide is reused with its controls intact, and the assignments
            // below overwrite them.
            if (form == null)
            {
                form = new ConfigureTool();
            }

            try
            {
                // Any exception from loading is treated the same as having no config.
                config = StorageViewConfig.loadConfig();
            }
            catch (Exception exc)
            {
                Utils.LogError("Error loading config", exc);
                config = null;
            }
            if (config != null)
            {
                form.webAdressText.Text = config.urlAdress;

                form.userNameText.Text = config.userName;

                // The stored password is encrypted, so it is decrypted before being shown in the
                // box.
                form.passwordText.Text = ConfigOptions.decryptString(config.password);

                // Each combo's index comes from ConfigOptions.getValueIndex, given the stored
                // string, the value array, its count and the default.
                form.collectionPeriod.SelectedIndex = ConfigOptions.getValueIndex(
                    config.collectionPeriod,
                    ConfigOptions.PERIODS,
                    ConfigOptions.PERIOD_COUNT,
                    ConfigOptions.PERIOD_DEFAULT
                    );

                // loading is already false here, so setting SelectedIndex raises
                // SelectedIndexChanged and runs checkLevels. If the saved warning level is not
                // below the alarm level, the connect button ends up disabled.
                form.maxUtilization.SelectedIndex = ConfigOptions.getValueIndex(
                    config.maxUtilization,
                    ConfigOptions.MAX_UTILS,
                    ConfigOptions.MAX_UTIL_COUNT,
                    ConfigOptions.MAX_UTIL_DEFAULT
                    );

                form.minUtilization.SelectedIndex = ConfigOptions.getValueIndex(
                    config.minUtilization,
                    ConfigOptions.MIN_UTILS,
                    ConfigOptions.MIN_UTIL_COUNT,
                    ConfigOptions.MIN_UTIL_DEFAULT
                    );
            }
            else
            {
                // Without a config, each default is turned into a string and looked up through the
                // same getValueIndex call as a saved value. The address, user and password boxes
                // keep whatever text they already hold.
                form.collectionPeriod.SelectedIndex = ConfigOptions.getValueIndex(
                    ConfigOptions.PERIOD_DEFAULT.ToString(),
                    ConfigOptions.PERIODS,
                    ConfigOptions.PERIOD_COUNT,
                    ConfigOptions.PERIOD_DEFAULT
                    );

                form.maxUtilization.SelectedIndex = ConfigOptions.getValueIndex(
                    ConfigOptions.MAX_UTIL_DEFAULT.ToString(),
                    ConfigOptions.MAX_UTILS,
                    ConfigOptions.MAX_UTIL_COUNT,
                    ConfigOptions.MAX_UTIL_DEFAULT
                    );

                form.minUtilization.SelectedIndex = ConfigOptions.getValueIndex(
                    ConfigOptions.MIN_UTIL_DEFAULT.ToString(),
                    ConfigOptions.MIN_UTILS,
                    ConfigOptions.MIN_UTIL_COUNT,
                    ConfigOptions.MIN_UTIL_DEFAULT
                    );
            }

            form.DialogResult = DialogResult.Cancel;
            return form;
        }

        // update borders color for textboxes

        protected override void OnPaint(PaintEventArgs e)
        {
            // The text boxes are created with BorderStyle.None, so these orange frames drawn on
            // the form are their only visible borders.
            CommonClasses.drawTextBoxBorder(e.Graphics, Color.Orange, webAdressText);
            CommonClasses.drawTextBoxBorder(e.Graphics, Color.Orange, userNameText);
            CommonClasses.drawTextBoxBorder(e.Graphics, Color.Orange, passwordText);

            CommonClasses.drawComboBoxBorder(e.Graphics, Color.Orange, collectionPeriod);
            CommonClasses.drawComboBoxBorder(e.Graphics, Color.Orange, minUtilization);
            CommonClasses.drawComboBoxBorder(e.Graphics, Color.Orange, maxUtilization);

            base.OnPaint(e);
        }

        /// <summary>
        /// This function called when connect button pressed
        /// </summary>
        private void ConnectClick()
        {
            // Does nothing when validation of the focused control is cancelled.
            if (!Validate())
                return;


            // Starts true so that an unchanged config still counts as success and closes the
            // dialog.
            bool saveFlag = true;

            if (config != null)
            {
                // Writes the file only when some field differs from the loaded config; the
                // password is compared in encrypted form. If nothing changed, saveFlag stays true
                // and the dialog still closes with OK.
                if ((config.password != ConfigOptions.encryptString(passwordText.Text))
                    || (config.userName != userNameText.Text)
                    || (config.urlAdress != webAdressText.Text)
                    || (!ConfigOptions.PERIODS[collectionPeriod.SelectedIndex].ToString().Equals(config.collectionPeriod))
                    || (!ConfigOptions.MAX_UTILS[maxUtilization.SelectedIndex].ToString().Equals(config.maxUtilization))
                    || (!ConfigOptions.MIN_UTILS[minUtilization.SelectedIndex].ToString().Equals(config.minUtilization)))
                    saveFlag = saveConfig();
            }
            else
                saveFlag = saveConfig();

            // On failure saveConfig has already shown the error message, and the dialog stays open
            // for correction.
            if (saveFlag)
            {
                Utils.LogInfo("Configuration saved...");
                // Close raises FormClosed, which clears the static instance, so the next
                // getConfigureTool call builds a fresh form.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Shows any failure in a message box and returns false. The static config is replaced
        /// before the address is checked, so after a failure it may hold a partly filled object.
        /// </summary>
        private bool saveConfig()
        {
            bool retval = false;
            try
            {
                // This check runs before the static config is replaced, so an empty name or
                // password leaves the loaded config untouched.
                if (userNameText.Text.Length == 0 || passwordText.Text.Length == 0)
                    throw new Exception("Empty user name or password");

                config = new StorageViewCommon.ConfigOptions();
                config.userName = userNameText.Text;
                config.password = ConfigOptions.encryptString(passwordText.Text);

                IPAddress ip = null;

                // IP parsing is tried only for text with exactly four dot-separated parts, so
                // "10.1" is never parsed as an address.
                string[] stringIP = webAdressText.Text.Split('.');
                if (stringIP != null && stringIP.Length == 4)
                {
                    try
                    {
                        // A parse failure is only logged; ip stays null and the address may still
                        // be accepted below as a URI or a host name.
                        ip = IPAddress.Parse(webAdressText.Text);
                    }
                    catch (Exception exc)
                    {
                        Utils.LogError("Error parsing ip", exc);
                        ip = null;
                    }

                }

                Uri uri = null;
                try
                {
                    uri = new Uri(webAdressText.Text);
                }
                catch (Exception exc)
                {
                    Utils.LogError("Error creating URI", exc);
                    uri = null;
                }

                // Accepts dotted host names whose labels are alphanumeric with inner hyphens and
                // whose last part is 2–6 letters. "vc.example.com" matches; a single label such as
                // "vcenter" does not.
                Regex isValidHostName = new Regex(@"^[a-zA-Z0-9][a-zA-Z0-9-]{0,61}[a-zA-Z0-9]((\.|-)[a-zA-Z0-9][a-zA-Z0-9-]{0,61}[a-zA-Z0-9])*\.[a-zA-Z]{2,6}$");

                if (uri != null)
                {
                    config.serviceAdress = string.Format("http://{0}/trayWS", uri.Authority);
                    config.urlAdress = webAdressText.Text;
                }
                else if (ip != null)
                {
                    config.serviceAdress = string.Format("http://{0}/trayWS", ip.ToString());
                    config.urlAdress = string.Format("http://{0}/", ip.ToString());
                }
                else if (isValidHostName.IsMatch(webAdressText.Text))
                {
                    config.serviceAdress = string.Format("http://{0}/trayWS", webAdressText.Text);
                    config.urlAdress = string.Format("http://{0}/", webAdressText.Text);
                }
                else
                    throw new Exception("Invalid vCenter or ESX address");

                // Assumes every combo box has a selection. An index of -1 would throw here, and
                // the outer catch would turn that into the error message.
                config.collectionPeriod = ConfigOptions.PERIODS[collectionPeriod.SelectedIndex].ToString();
                // The combos hold display text only; the stored values come from the ConfigOptions
                // arrays by position. Each combo's item order must therefore line up with its
                // array.
                config.maxUtilization = ConfigOptions.MAX_UTILS[maxUtilization.SelectedIndex].ToString();
                config.minUtilization = ConfigOptions.MIN_UTILS[minUtilization.SelectedIndex].ToString();
                
                try
                {
                    // Carries lastReportDate over from the saved file. If reading the file fails,
                    // the date is cleared rather than the save being aborted.
                    ConfigOptions oldConfig = StorageViewConfig.loadConfig();
                    // If loadConfig returns null, this dereference throws and the catch below
                    // clears the date in the same way.
                    config.lastReportDate = oldConfig.lastReportDate;
                }
                catch (Exception exc)
                {
                    Utils.LogError("Error getting last report date", exc);
                    config.lastReportDate = null;
                }

                // If writing fails, retval stays false and the outer catch shows the message. The
                // static config still holds the new, unsaved object.
                StorageViewConfig.saveConfig(config);
                retval = true;
            }
            catch (Exception exc)
            {
                Utils.LogError("Error saving config", exc);
                MessageBox.Show(exc.Message, "Error saving the configuration");
            }
            return retval;
        }


        /// <summary>
        /// Process.Start runs even when saveConfig fails, and it passes the raw address box text to
        /// the shell.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            saveConfig();
            Process.Start(webAdressText.Text);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Hide does not raise FormClosed, so the static instance survives and is reused by the
            // next getConfigureTool call.
            this.Hide();
        }

        private void configureTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Once cleared, the next getConfigureTool call builds a new form and does not touch
            // this closed one.
            form = null;
        }

        private void configureTool_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in any field, or on the form itself, submits the dialog while the connect
            // button is enabled.
            if (e.KeyCode == Keys.Return && btnConnect.Enabled)
                ConnectClick();
        }

        /// <summary>
        /// Keeps the warning level strictly below the alarm level; equal values are rejected too.
        /// The error is set on the control that changed, while success clears it on both. The
        /// connect button stays disabled while the levels conflict.
        /// </summary>
        private void checkLevels(object sender, CancelEventArgs e)
        {
            // An index of -1 means nothing is selected yet. The check is skipped, and any error
            // mark and button state are left as they were.
            if (maxUtilization.SelectedIndex < 0)
                return;
            if (minUtilization.SelectedIndex < 0)
                return;

            long maxValue = ConfigOptions.MAX_UTILS[maxUtilization.SelectedIndex];
            long minValue = ConfigOptions.MIN_UTILS[minUtilization.SelectedIndex];

            // Equal levels count as a conflict. A warning value of 30 with an alarm value of 30
            // disables the button, while 25 and 30 enable it.
            if (minValue >= maxValue)
            {
                // e is null when this is called from the SelectedIndexChanged handlers, so there
                // is no event to cancel.
                if (e != null)
                    e.Cancel = true;
                errorProvider1.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
                // sender is the combo box that changed or is validating, so only that control gets
                // the blinking mark.
                errorProvider1.SetError((Control)sender, "Warning latency level must be less than alarm one");
                btnConnect.Enabled = false;
            }
            else
            {
                // Both marks are cleared because the conflict may have been flagged on the other
                // combo.
                errorProvider1.SetError(maxUtilization, "");
                errorProvider1.SetError(minUtilization, "");
                btnConnect.Enabled = true;
            }
        }

        private void minUtilization_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading)
                checkLevels(sender, null);
        }

        private void maxUtilization_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading)
                checkLevels(sender, null);
        }

        /// <summary>
        /// These four handlers only swap button images. MouseUp restores the normal image rather
        /// than the hover one.
        /// </summary>
        private void btnConnect_MouseHover(object sender, EventArgs e)
        {
            btnConnect.Image = StorageView.resources.connectHover;
        }

        private void btnConnect_MouseLeave(object sender, EventArgs e)
        {
            btnConnect.Image = StorageView.resources.connectNorm;
        }

        private void btnConnect_MouseDown(object sender, MouseEventArgs e)
        {
            btnConnect.Image = StorageView.resources.connectDown;
        }

        private void btnConnect_MouseUp(object sender, MouseEventArgs e)
        {
            btnConnect.Image = StorageView.resources.connectNorm;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The button and the Enter key share ConnectClick, so both paths validate and save in
            // the same way.
            ConnectClick();
        }

        protected override void Dispose(bool disposing)
        {
            // errorProvider1 was created with this container, so disposing components also
            // releases it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their handlers. Every input control, and the form itself,
        /// sends KeyDown to configureTool_KeyDown so that Enter submits. Both utilization combos
        /// use checkLevels both for Validating and, through their SelectedIndexChanged handlers,
        /// when the selection changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureTool));
            this.webAdressText = new System.Windows.Forms.TextBox();
            this.addressLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.userNameText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.passwordText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.collectionPeriod = new System.Windows.Forms.ComboBox();
            this.maxUtilization = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.minUtilization = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnConnect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // webAdressText
            // 
            this.webAdressText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webAdressText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.webAdressText.Font = new System.Drawing.Font("Tahoma", 12F);
            this.webAdressText.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.webAdressText.Location = new System.Drawing.Point(169, 137);
            this.webAdressText.Margin = new System.Windows.Forms.Padding(10);
            this.webAdressText.Name = "webAdressText";
            this.webAdressText.Size = new System.Drawing.Size(359, 20);
            this.webAdressText.TabIndex = 1;
            this.webAdressText.Text = "http://";
            this.webAdressText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.webAdressText.WordWrap = false;
            this.webAdressText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.configureTool_KeyDown);
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.addressLabel.Location = new System.Drawing.Point(250, 103);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(194, 19);
            this.addressLabel.TabIndex = 0;
            this.addressLabel.Text = "VMware vCenter/ESX Host";
            this.addressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label2.Location = new System.Drawing.Point(79, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 19);
            this.label2.TabIndex = 2;
            this.label2.Text = "User Name";
            // 
            // userNameText
            // 
            this.userNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.userNameText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.userNameText.Font = new System.Drawing.Font("Tahoma", 12F);
            this.userNameText.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.userNameText.Location = new System.Drawing.Point(79, 234);
            this.userNameText.Margin = new System.Windows.Forms.Padding(10);
            this.userNameText.Name = "userNameText";
            this.userNameText.Size = new System.Drawing.Size(219, 20);
            this.userNameText.TabIndex = 3;
            this.userNameText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.userNameText.WordWrap = false;
            this.userNameText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.configureTool_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label3.Location = new System.Drawing.Point(398, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 19);
            this.label3.TabIndex = 4;
            this.label3.Text = "Password";
            // 
            // passwordText
            // 
            this.passwordText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.passwordText.Font = new System.Drawing.Font("Tahoma", 12F);
            this.passwordText.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.passwordText.Location = new System.Drawing.Point(398, 234);
            this.passwordText.Margin = new System.Windows.Forms.Padding(10);
            this.passwordText.Name = "passwordText";
            this.passwordText.Size = new System.Drawing.Size(219, 20);
            this.passwordText.TabIndex = 5;
            this.passwordText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.passwordText.UseSystemPasswordChar = true;
            this.passwordText.WordWrap = false;
            this.passwordText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.configureTool_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 19F);
            this.label1.Location = new System.Drawing.Point(392, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 31);
            this.label1.TabIndex = 48;
            this.label1.Text = "StorageVIEW";
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = StorageView.resources.torvara;
            this.pictureBox13.Location = new System.Drawing.Point(129, 12);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(240, 45);
            this.pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox13.TabIndex = 47;
            this.pictureBox13.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label4.Location = new System.Drawing.Point(75, 395);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 19);
            this.label4.TabIndex = 14;
            this.label4.Text = "Update Every";
            // 
            // collectionPeriod
            // 
            this.collectionPeriod.DisplayMember = "collectionPeriodValue";
            this.collectionPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.collectionPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.collectionPeriod.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.collectionPeriod.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.collectionPeriod.FormattingEnabled = true;
            this.collectionPeriod.Items.AddRange(new object[] {
            "15 minutes",
            "30 minutes",
            "45 minutes",
            "1 hour"});
            this.collectionPeriod.Location = new System.Drawing.Point(75, 426);
            this.collectionPeriod.Margin = new System.Windows.Forms.Padding(10);
            this.collectionPeriod.Name = "collectionPeriod";
            this.collectionPeriod.Size = new System.Drawing.Size(160, 27);
            this.collectionPeriod.TabIndex = 15;
            this.collectionPeriod.ValueMember = "collectionPeriodValue";
            this.collectionPeriod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.configureTool_KeyDown);
            // 
            // maxUtilization
            // 
            this.maxUtilization.DisplayMember = "collectionPeriodValue";
            this.maxUtilization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maxUtilization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.maxUtilization.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.maxUtilization.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.maxUtilization.FormattingEnabled = true;
            this.maxUtilization.Items.AddRange(new object[] {
            "10 milliseconds",
            "15 milliseconds",
            "20 milliseconds",
            "25 milliseconds",
            "30 milliseconds",
            "35 milliseconds",
            "40 milliseconds",
            "45 milliseconds",
            "50 milliseconds",
            "55 milliseconds",
            "60 milliseconds"});
            this.maxUtilization.Location = new System.Drawing.Point(398, 321);
            this.maxUtilization.Margin = new System.Windows.Forms.Padding(10);
            this.maxUtilization.Name = "maxUtilization";
            this.maxUtilization.Size = new System.Drawing.Size(160, 27);
            this.maxUtilization.TabIndex = 9;
            this.maxUtilization.ValueMember = "collectionPeriodValue";
            this.maxUtilization.SelectedIndexChanged += new System.EventHandler(this.maxUtilization_SelectedIndexChanged);
            this.maxUtilization.Validating += new System.ComponentModel.CancelEventHandler(this.checkLevels);
            this.maxUtilization.KeyDown += new System.Windows.Forms.KeyEventHandler(this.configureTool_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label6.Location = new System.Drawing.Point(398, 290);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(182, 19);
            this.label6.TabIndex = 6;
            this.label6.Text = "Alarm Latency Level, ms";
            // 
            // minUtilization
            // 
            this.minUtilization.DisplayMember = "collectionPeriodValue";
            this.minUtilization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minUtilization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.minUtilization.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.minUtilization.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.minUtilization.FormattingEnabled = true;
            this.minUtilization.Items.AddRange(new object[] {
            "10 milliseconds",
            "15 milliseconds",
            "20 milliseconds",
            "25 milliseconds",
            "30 milliseconds",
            "35 milliseconds",
            "40 milliseconds",
            "45 milliseconds",
            "50 milliseconds",
            "55 milliseconds",
            "60 milliseconds"});
            this.minUtilization.Location = new System.Drawing.Point(75, 321);
            this.minUtilization.Margin = new System.Windows.Forms.Padding(10);
            this.minUtilization.Name = "minUtilization";
            this.minUtilization.Size = new System.Drawing.Size(160, 27);
            this.minUtilization.TabIndex = 7;
            this.minUtilization.ValueMember = "collectionPeriodValue";
            this.minUtilization.SelectedIndexChanged += new System.EventHandler(this.minUtilization_SelectedIndexChanged);
            this.minUtilization.Validating += new System.ComponentModel.CancelEventHandler(this.checkLevels);
            this.minUtilization.KeyDown += new System.Windows.Forms.KeyEventHandler(this.configureTool_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label7.Location = new System.Drawing.Point(75, 290);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(198, 19);
            this.label7.TabIndex = 8;
            this.label7.Text = "Warning Latency Level, ms";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.Color.Transparent;
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnect.ForeColor = System.Drawing.Color.Transparent;
            this.btnConnect.Image = StorageView.resources.connectNorm;
            this.btnConnect.Location = new System.Drawing.Point(540, 410);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(137, 44);
            this.btnConnect.TabIndex = 49;
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.MouseLeave += new System.EventHandler(this.btnConnect_MouseLeave);
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            this.btnConnect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnConnect_MouseDown);
            this.btnConnect.MouseHover += new System.EventHandler(this.btnConnect_MouseHover);
            this.btnConnect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnConnect_MouseUp);
            // 
            // ConfigureTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(696, 478);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.minUtilization);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.maxUtilization);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.collectionPeriod);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox13);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.passwordText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.userNameText);
            this.Controls.Add(this.addressLabel);
            this.Controls.Add(this.webAdressText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TorvaRa StorageVIEW Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.configureTool_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.configureTool_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



    }
}
