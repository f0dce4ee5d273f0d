using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VideoCutterJoinerExpert
{
    partial class frmClip
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        static ToolStripButton ToolButton(string text, System.EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(CUtils.Translate(text));
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Click += click;
            return button;
        }

        static ToolStripMenuItem MenuItem(string text, System.EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(CUtils.Translate(text));
            item.Click += click;
            return item;
        }

        static T Place<T>(T control, Control parent, int x, int y, int width, int height, AnchorStyles anchor) where T : Control
        {
            control.SetBounds(x, y, width, height);
            control.Anchor = anchor;
            parent.Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            const AnchorStyles TL = AnchorStyles.Top | AnchorStyles.Left;
            const AnchorStyles TR = AnchorStyles.Top | AnchorStyles.Right;
            const AnchorStyles BL = AnchorStyles.Bottom | AnchorStyles.Left;
            const AnchorStyles BR = AnchorStyles.Bottom | AnchorStyles.Right;
            const AnchorStyles BLR = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            components = new Container();
            SuspendLayout();

            // Menu: File and Help.
            menuStrip1 = new MenuStrip();
            ToolStripMenuItem mnuFile = new ToolStripMenuItem(CUtils.Translate("File"));
            mnuFile.DropDownItems.Add(MenuItem("Open Video...", buttonOpenClick));
            mnuFile.DropDownItems.Add(MenuItem("Exit", mnuMediaFileExit_Click));
            ToolStripMenuItem mnuHelp = new ToolStripMenuItem(CUtils.Translate("Help"));
            mnuHelp.DropDownItems.Add(MenuItem("About", showHelpToolStripMenuItem_Click));
            mnuHelp.DropDownItems.Add(MenuItem("Uninstall Questionnaire", uninstallWizardToolStripMenuItem_Click));
            menuStrip1.Items.AddRange(new ToolStripItem[] { mnuFile, mnuHelp });
            menuStrip1.ItemClicked += menuStrip1_ItemClicked;

            // Tool bar: open, cut, abort, the three cut modes, priority, when finished, about, tray.
            toolStrip1 = new ToolStrip();
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            c6fb6c6ecba52ca8a7f5a08bad2ce0afc = ToolButton("Cut Video", tsbGo_Click);
            c6fb6c6ecba52ca8a7f5a08bad2ce0afc.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            c6fb6c6ecba52ca8a7f5a08bad2ce0afc.Image = Properties.Resources.cut1;
            cfbe741092dde0ac17e292fef8bc9131e = ToolButton("Abort", tsbAbort_Click);
            cfbe741092dde0ac17e292fef8bc9131e.Visible = false;
            tsbtnClipIncludeMode = ToolButton("Include", tsbtnClipIncludeMode_Click);
            tsbtnClipIncludeMode.BackColor = Color.FromArgb(192, 192, 255);
            tsbtnClipExcludeMode = ToolButton("Exclude", tsbtnClipExcludeMode_Click);
            tsbtnClipSilenceMode = ToolButton("Silence", tsbtnClipSilenceMode_Click);
            c792aaf892738120994403d9ebd54e9aa = new ToolStripDropDownButton(CUtils.Translate("Priority"));
            c0d72ab28b0e97959ce63d41ce9703d39 = MenuItem("Realtime", tsbPriority_Click);
            c5d82fc4564a0d6664cecd02daa5cbdd4 = MenuItem("High", tsbPriority_Click);
            c8d3df74cd414a1c74d432164c6b6729f = MenuItem("Above Normal", tsbPriority_Click);
            c263d866c3d123dedb7136d6d449b4252 = MenuItem("Normal", tsbPriority_Click);
            ce0c231fd5292e458b2ac87fcfbf80c83 = MenuItem("Below Normal", tsbPriority_Click);
            cccbe310e021a9318757c3d3cc6c26fbd = MenuItem("Idle", tsbPriority_Click);
            c792aaf892738120994403d9ebd54e9aa.DropDownItems.AddRange(new ToolStripItem[] {
                c0d72ab28b0e97959ce63d41ce9703d39, c5d82fc4564a0d6664cecd02daa5cbdd4, c8d3df74cd414a1c74d432164c6b6729f,
                c263d866c3d123dedb7136d6d449b4252, ce0c231fd5292e458b2ac87fcfbf80c83, cccbe310e021a9318757c3d3cc6c26fbd });
            // The order is the one RunWhenFinishedAction reads.
            c23a0976a6e40f994793b80e589061d31 = new ToolStripDropDownButton(CUtils.Translate("When Finished"));
            foreach (string action in new[] { "Shut Down", "Sleep", "Hibernate", "Log Off", "Lock", "Restart",
                                              "Exit Program", "Show Output in Explorer", "Do Nothing" })
            {
                c23a0976a6e40f994793b80e589061d31.DropDownItems.Add(MenuItem(action, tsbWhenFinished_Click));
            }
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                ToolButton("Open", buttonOpenClick), c6fb6c6ecba52ca8a7f5a08bad2ce0afc, cfbe741092dde0ac17e292fef8bc9131e,
                new ToolStripSeparator(), tsbtnClipIncludeMode, tsbtnClipExcludeMode, tsbtnClipSilenceMode,
                new ToolStripSeparator(), c792aaf892738120994403d9ebd54e9aa, c23a0976a6e40f994793b80e589061d31,
                new ToolStripSeparator(), ToolButton("About", tsbAbout_Click), ToolButton("Minimize to Tray", tsbMinimizeToTray_Click) });

            // Status bar: progress, elapsed time, the open file.
            statusStrip1 = new StatusStrip();
            toolStripProgressBar = new ToolStripProgressBar();
            toolStripProgressBar.Size = new Size(200, 16);
            c299c59623569cf28bb33a871aba3dcba = new ToolStripStatusLabel("00:00:00");
            c299c59623569cf28bb33a871aba3dcba.Visible = false;
            c46ac0d35624d8325ad86a3d5dd2e714d = new ToolStripStatusLabel();
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripProgressBar, c299c59623569cf28bb33a871aba3dcba, c46ac0d35624d8325ad86a3d5dd2e714d });

            // Video area.
            c45070eeb1dd293a5cbecbc4921b30506 = Place(new Panel(), this, 8, 56, 592, 334, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            c45070eeb1dd293a5cbecbc4921b30506.BackColor = Color.Black;
            c45070eeb1dd293a5cbecbc4921b30506.BackgroundImageLayout = ImageLayout.Zoom;
            c45070eeb1dd293a5cbecbc4921b30506.AllowDrop = true;
            c45070eeb1dd293a5cbecbc4921b30506.DragEnter += FrmClipDragEnter;
            c45070eeb1dd293a5cbecbc4921b30506.DragDrop += frmClip_DragDrop;
            differController = Place(new Panel(), this, 8, 392, 592, 4, BLR);
            differController.BackColor = Color.Gray;
            differController.Click += differController_Click;

            // Position: slider, time field, length.
            ca817be555afd33c051363995b5894e72 = Place(new Panel(), this, 8, 398, 592, 52, BLR);
            msPosition = Place(new global::MediaSlider.MediaSlider(), ca817be555afd33c051363995b5894e72, 0, 0, 592, 24, TL | AnchorStyles.Right);
            msPosition.PositionChanged += msPosition_PositionChanged;
            msPosition.ValueChanged += msPosition_ValueChanged;
            msPosition.Scroll += msPosition_Scroll;
            msPosition.BeforeSetRangeStart += MsPositionBeforeSetRangeStart;
            msPosition.BeforeSetRangeEnd += MsPositionBeforeSetRangeEnd;
            mskPos = Place(new MaskedTextBox("00:00:00.0"), ca817be555afd33c051363995b5894e72, 0, 28, 80, 20, TL);
            mskPos.Text = "00:00:00.0";
            mskPos.KeyDown += mskPos_KeyDown;
            mskPos.KeyPress += mskPos_KeyPress;
            mskPos.KeyUp += mskPos_KeyUp;
            cd04100cc56d55876963aebc180141e3b = Place(new Label(), ca817be555afd33c051363995b5894e72, 82, 31, 100, 18, TL);
            cd04100cc56d55876963aebc180141e3b.Text = " / 00:00:00.0";

            // Player buttons.
            c6594e7fb1386d844278702f855d7fa36 = new ToolStrip();
            c6594e7fb1386d844278702f855d7fa36.Dock = DockStyle.None;
            c6594e7fb1386d844278702f855d7fa36.GripStyle = ToolStripGripStyle.Hidden;
            Place(c6594e7fb1386d844278702f855d7fa36, this, 8, 452, 592, 25, BL);
            cf2574131e37f4cf889a31f1f2c9d41c8 = ToolButton("Play", mediaPlayStart);
            c93520dc17c4f944e6df05acb2e72ec8b = ToolButton("Stop", mediaStop);
            c02d3f4e1e830554059bcc9c9afc44eea = ToolButton("|<", btnMoveBackFrame_Click);
            ca356a902ce4d01987c83945c71e01824 = ToolButton(">|", btnMoveForwardFrame_Click);
            c13436733dad56ddac0bda080eab1c86a = ToolButton("-0.1s", tsbMoveBackTenth_Click);
            c272324624cfdc1aa33c6faf48197adcd = ToolButton("+0.1s", tsbMoveForwardTenth_Click);
            c03d832e16acccae3499f9ae5e114556f = ToolButton("-1s", tsbMoveBack1Sec_Click);
            ca1b5646839fadcc701d86a3cdcda4e7f = ToolButton("+1s", tsbMoveForward1Sec_Click);
            c63f03f4981890f70502879c9c18044c2 = ToolButton("-30s", tsbMoveBack30Sec_Click);
            c671d3f93c33e3936637332147661f7f5 = ToolButton("+30s", tsbMoveForward30Sec_Click);
            c43f69fe64b98fb4971392ecb27c52ebc = ToolButton("-3m", tsbMoveBack3Min_Click);
            cd9dad8a28adb269efe21bd7a2ff57150 = ToolButton("+3m", tsbMoveForward3Min_Click);
            c6594e7fb1386d844278702f855d7fa36.Items.AddRange(new ToolStripItem[] {
                cf2574131e37f4cf889a31f1f2c9d41c8, c93520dc17c4f944e6df05acb2e72ec8b, new ToolStripSeparator(),
                c02d3f4e1e830554059bcc9c9afc44eea, ca356a902ce4d01987c83945c71e01824, new ToolStripSeparator(),
                c13436733dad56ddac0bda080eab1c86a, c272324624cfdc1aa33c6faf48197adcd, c03d832e16acccae3499f9ae5e114556f,
                ca1b5646839fadcc701d86a3cdcda4e7f, c63f03f4981890f70502879c9c18044c2, c671d3f93c33e3936637332147661f7f5,
                c43f69fe64b98fb4971392ecb27c52ebc, cd9dad8a28adb269efe21bd7a2ff57150 });

            // Volume and mute.
            c7384b7b449f863853bf05eed5f227873 = Place(new Label(), this, 8, 486, 50, 18, BL);
            c7384b7b449f863853bf05eed5f227873.Text = CUtils.Translate("Volume");
            ca6725badde3fcd9c5939156ed892a66b = Place(new Panel(), this, 60, 480, 260, 30, BL);
            c36868b2db3dc810d955a98351767e3ab = Place(new TrackBar(), ca6725badde3fcd9c5939156ed892a66b, 0, 0, 180, 30, TL);
            c36868b2db3dc810d955a98351767e3ab.Maximum = 100;
            c36868b2db3dc810d955a98351767e3ab.TickFrequency = 10;
            c36868b2db3dc810d955a98351767e3ab.Value = 100;
            c36868b2db3dc810d955a98351767e3ab.ValueChanged += tbVolume_ValueChanging;
            chkMute = Place(new CheckBox(), ca6725badde3fcd9c5939156ed892a66b, 186, 4, 70, 22, TL);
            chkMute.Text = CUtils.Translate("Mute");
            chkMute.CheckedChanged += tbVolume_ValueChanged;

            // Storyboard with its zoom buttons and menu.
            c517efa39093f15a7cf3f7f96f297892e = Place(new Label(), this, 8, 516, 100, 18, BL);
            c517efa39093f15a7cf3f7f96f297892e.Text = CUtils.Translate("Storyboard");
            c48ffe32ad4f88a40810067fbefbaf7b0 = Place(new Panel(), this, 540, 512, 60, 24, BR);
            btnZoomIn = Place(new Button(), c48ffe32ad4f88a40810067fbefbaf7b0, 0, 0, 28, 24, TL);
            btnZoomIn.Text = "+";
            btnZoomIn.Click += btnZoomIn_Click;
            btnZoomOut = Place(new Button(), c48ffe32ad4f88a40810067fbefbaf7b0, 30, 0, 28, 24, TL);
            btnZoomOut.Text = "-";
            btnZoomOut.Click += btnZoomOut_Click;
            cmsZoom = new ContextMenuStrip(components);
            foreach (string interval in new[] { "30 s", "10 s", "5 s", "1 s", "0.1 s", "0.01 s" })
            {
                cmsZoom.Items.Add(MenuItem(interval, prepareZoom_Click));
            }
            ((ToolStripMenuItem)cmsZoom.Items[1]).Checked = true;
            fplStoryboard = Place(new FlowLayoutPanel(), this, 8, 538, 592, 116, BLR);
            fplStoryboard.AutoScroll = true;
            fplStoryboard.WrapContents = false;
            fplStoryboard.BorderStyle = BorderStyle.FixedSingle;
            fplStoryboard.Scroll += delegate { PerformThumbLayout(); };

            // Segment list with its buttons.
            c5e7c6b1848459c7eb5f8c9078d10357a = Place(new Panel(), this, 610, 56, 382, 28, TR);
            Place(new Label(), c5e7c6b1848459c7eb5f8c9078d10357a, 0, 6, 80, 18, TL).Text = CUtils.Translate("Segments");
            cb665bb2330fdbaa5c2c99582e0ebaefd = Place(new Button(), c5e7c6b1848459c7eb5f8c9078d10357a, 190, 2, 90, 24, TL);
            cb665bb2330fdbaa5c2c99582e0ebaefd.Text = CUtils.Translate("Add Segment");
            cb665bb2330fdbaa5c2c99582e0ebaefd.Enabled = false;
            cb665bb2330fdbaa5c2c99582e0ebaefd.Click += btnAddSegment_Click;
            c8fc763024debbf12a4077409ea5596c5 = Place(new Button(), c5e7c6b1848459c7eb5f8c9078d10357a, 286, 2, 90, 24, TL);
            c8fc763024debbf12a4077409ea5596c5.Text = CUtils.Translate("Preview");
            c8fc763024debbf12a4077409ea5596c5.Click += btnSegmentsPreview_Click;
            fplSegments = Place(new FlowLayoutPanel(), this, 610, 86, 382, 290, TR | AnchorStyles.Bottom);
            fplSegments.AutoScroll = true;
            fplSegments.FlowDirection = FlowDirection.TopDown;
            fplSegments.WrapContents = false;
            fplSegments.BorderStyle = BorderStyle.FixedSingle;
            cac8cce803b9c7a6d6e16a678ebf67cc7 = Place(new Label(), this, 610, 378, 382, 30, BR);
            cac8cce803b9c7a6d6e16a678ebf67cc7.Text = CUtils.Translate("Right-click the position bar to set the active segment's start or end.");

            // Output format and folder, join.
            cbb6cf8d2b39bef9e93a4a471032c2af6 = Place(new Label(), this, 610, 410, 382, 16, BR);
            cbb6cf8d2b39bef9e93a4a471032c2af6.Text = CUtils.Translate("Output Format");
            c4aec9ecc35cbc0a86c1dbcbd666cfeb4 = Place(new Panel(), this, 610, 428, 382, 26, BR);
            cmbOutputFormat = Place(new ComboBox(), c4aec9ecc35cbc0a86c1dbcbd666cfeb4, 0, 0, 382, 24, TL);
            cmbOutputFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOutputFormat.Items.AddRange(new object[] {
                CUtils.Translate("Keep same Format as Source"), "MP4 - MPEG-4 Video", "AVI - Audio Video Interleave",
                "MKV - Matroska Video", "MOV - QuickTime Movie", "FLV - Flash Video", "MPG - MPEG Video",
                "3GP - Mobile Phone Video", "WMV - Windows Media Video" });
            cmbOutputFormat.SelectedIndex = 0;
            cd6ef9562f792f5729d9bf427706172d1 = Place(new Label(), this, 610, 458, 382, 16, BR);
            cd6ef9562f792f5729d9bf427706172d1.Text = CUtils.Translate("Output Folder");
            c1ff12b9b54c59853f08de9ca182233c1 = Place(new Panel(), this, 610, 476, 382, 26, BR);
            cmbOutputFolder = Place(new ComboBox(), c1ff12b9b54c59853f08de9ca182233c1, 0, 0, 262, 24, TL);
            cmbOutputFolder.Items.Add(CUtils.Translate("Same as Video Folder"));
            cmbOutputFolder.SelectedIndex = 0;
            Button browse = Place(new Button(), c1ff12b9b54c59853f08de9ca182233c1, 266, 0, 56, 24, TL);
            browse.Text = CUtils.Translate("Browse");
            browse.Click += btnBrowseOutputFolder_Click;
            Button open = Place(new Button(), c1ff12b9b54c59853f08de9ca182233c1, 326, 0, 56, 24, TL);
            open.Text = CUtils.Translate("Open");
            open.Click += btnOpenOutputFolder_Click;
            c85bb86d0be10042eb68fd201c4225a1e = Place(new Panel(), this, 610, 506, 382, 24, BR);
            cbkJoinFiles = Place(new CheckBox(), c85bb86d0be10042eb68fd201c4225a1e, 0, 0, 382, 24, TL);
            cbkJoinFiles.Text = CUtils.Translate("Join segments into one file");

            // Links and the dialog buttons.
            twitterLinkLabel = Place(new LinkLabel(), this, 610, 600, 70, 18, BR);
            twitterLinkLabel.Text = "Twitter";
            twitterLinkLabel.LinkClicked += twitterLinkLabel_LinkClicked;
            linkLabel1 = Place(new LinkLabel(), this, 684, 600, 80, 18, BR);
            linkLabel1.Text = CUtils.Translate("Web Site");
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            linkLabel2 = Place(new LinkLabel(), this, 768, 600, 120, 18, BR);
            linkLabel2.Text = CUtils.Translate("Download Latest");
            linkLabel2.LinkClicked += linkLabel2_LinkClicked;
            btnExit = Place(new Button(), this, 836, 626, 75, 26, BR);
            btnExit.Text = CUtils.Translate("OK");
            btnExit.Click += btnExit_Click;
            btnCancel = Place(new Button(), this, 917, 626, 75, 26, BR);
            btnCancel.Text = CUtils.Translate("Cancel");
            btnCancel.Click += btnCancel_Click;

            // Components.
            ced4b5ca97db3567cbe626c4c7d84682e = new NotifyIcon(components);
            ced4b5ca97db3567cbe626c4c7d84682e.Icon = SystemIcons.Application;
            ced4b5ca97db3567cbe626c4c7d84682e.MouseDoubleClick += notifyIcon1_MouseDoubleClick;
            c859aa9e1ebe29bcc0e6fe1e27339de15 = new OpenFileDialog();
            c0f50f88847f5fbfb0fa908d0087b2424 = new FolderBrowserDialog();
            c2873e230faf683cfcb50e8871f1bba51 = new Timer(components);
            c2873e230faf683cfcb50e8871f1bba51.Interval = 1000;
            c2873e230faf683cfcb50e8871f1bba51.Tick += tmrProgression_Tick;
            tmrPlayPosition = new Timer(components);
            tmrPlayPosition.Interval = 100;
            tmrPlayPosition.Tick += btnStepFrame_Click;
            backgroundWorkerConvert = new BackgroundWorker();
            backgroundWorkerConvert.WorkerReportsProgress = true;
            backgroundWorkerConvert.WorkerSupportsCancellation = true;
            backgroundWorkerConvert.DoWork += backgroundWorkerConvert_DoWork;
            backgroundWorkerConvert.ProgressChanged += backgroundWorkerConvert_ProgressChanged;
            backgroundWorkerConvert.RunWorkerCompleted += backgroundWorkerConvert_RunWorkerCompleted;

            // The form.
            AllowDrop = true;
            ClientSize = new Size(1000, 680);
            MinimumSize = new Size(1016, 718);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Controls.Add(statusStrip1);
            MainMenuStrip = menuStrip1;
            DragEnter += frmMain_DragEnter;
            DragOver += frmMain_DragOver;
            DragDrop += frmMain_DragDrop;
            FormClosing += frmClip_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private StatusStrip statusStrip1;
        private ToolStripButton c6fb6c6ecba52ca8a7f5a08bad2ce0afc;
        private ToolStripButton cfbe741092dde0ac17e292fef8bc9131e;
        internal ToolStripButton tsbtnClipIncludeMode;
        internal ToolStripButton tsbtnClipExcludeMode;
        internal ToolStripButton tsbtnClipSilenceMode;
        private ToolStripDropDownButton c792aaf892738120994403d9ebd54e9aa;
        private ToolStripMenuItem c0d72ab28b0e97959ce63d41ce9703d39;
        private ToolStripMenuItem c5d82fc4564a0d6664cecd02daa5cbdd4;
        private ToolStripMenuItem c8d3df74cd414a1c74d432164c6b6729f;
        private ToolStripMenuItem c263d866c3d123dedb7136d6d449b4252;
        private ToolStripMenuItem ce0c231fd5292e458b2ac87fcfbf80c83;
        private ToolStripMenuItem cccbe310e021a9318757c3d3cc6c26fbd;
        private ToolStripDropDownButton c23a0976a6e40f994793b80e589061d31;
        internal ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel c299c59623569cf28bb33a871aba3dcba;
        private ToolStripStatusLabel c46ac0d35624d8325ad86a3d5dd2e714d;
        internal Panel c45070eeb1dd293a5cbecbc4921b30506;
        private Panel differController;
        private Panel ca817be555afd33c051363995b5894e72;
        internal global::MediaSlider.MediaSlider msPosition;
        internal MaskedTextBox mskPos;
        internal Label cd04100cc56d55876963aebc180141e3b;
        private ToolStrip c6594e7fb1386d844278702f855d7fa36;
        private ToolStripButton cf2574131e37f4cf889a31f1f2c9d41c8;
        private ToolStripButton c93520dc17c4f944e6df05acb2e72ec8b;
        private ToolStripButton c02d3f4e1e830554059bcc9c9afc44eea;
        private ToolStripButton ca356a902ce4d01987c83945c71e01824;
        private ToolStripButton c13436733dad56ddac0bda080eab1c86a;
        private ToolStripButton c272324624cfdc1aa33c6faf48197adcd;
        private ToolStripButton c03d832e16acccae3499f9ae5e114556f;
        private ToolStripButton ca1b5646839fadcc701d86a3cdcda4e7f;
        private ToolStripButton c63f03f4981890f70502879c9c18044c2;
        private ToolStripButton c671d3f93c33e3936637332147661f7f5;
        private ToolStripButton c43f69fe64b98fb4971392ecb27c52ebc;
        private ToolStripButton cd9dad8a28adb269efe21bd7a2ff57150;
        private Label c7384b7b449f863853bf05eed5f227873;
        private Panel ca6725badde3fcd9c5939156ed892a66b;
        internal TrackBar c36868b2db3dc810d955a98351767e3ab;
        internal CheckBox chkMute;
        private Label c517efa39093f15a7cf3f7f96f297892e;
        private Panel c48ffe32ad4f88a40810067fbefbaf7b0;
        internal Button btnZoomIn;
        internal Button btnZoomOut;
        internal ContextMenuStrip cmsZoom;
        internal FlowLayoutPanel fplStoryboard;
        private Panel c5e7c6b1848459c7eb5f8c9078d10357a;
        internal Button cb665bb2330fdbaa5c2c99582e0ebaefd;
        private Button c8fc763024debbf12a4077409ea5596c5;
        internal FlowLayoutPanel fplSegments;
        private Label cac8cce803b9c7a6d6e16a678ebf67cc7;
        private Label cbb6cf8d2b39bef9e93a4a471032c2af6;
        private Panel c4aec9ecc35cbc0a86c1dbcbd666cfeb4;
        internal ComboBox cmbOutputFormat;
        private Label cd6ef9562f792f5729d9bf427706172d1;
        private Panel c1ff12b9b54c59853f08de9ca182233c1;
        internal ComboBox cmbOutputFolder;
        private Panel c85bb86d0be10042eb68fd201c4225a1e;
        internal CheckBox cbkJoinFiles;
        private LinkLabel twitterLinkLabel;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private Button btnExit;
        private Button btnCancel;
        internal NotifyIcon ced4b5ca97db3567cbe626c4c7d84682e;
        internal OpenFileDialog c859aa9e1ebe29bcc0e6fe1e27339de15;
        internal FolderBrowserDialog c0f50f88847f5fbfb0fa908d0087b2424;
        private Timer c2873e230faf683cfcb50e8871f1bba51;
        internal Timer tmrPlayPosition;
        internal BackgroundWorker backgroundWorkerConvert;
    }
}
