namespace ALife {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TabControl tbcMain;
            System.Windows.Forms.TabPage tabManage;
            this.gfxOverview = new OpenTK.GLControl();
            this.picAgentview = new System.Windows.Forms.PictureBox();
            this.tmrRender = new System.Windows.Forms.Timer(this.components);
            this.tmrSimulate = new System.Windows.Forms.Timer(this.components);
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.zgcUtility = new ZedGraph.ZedGraphControl();
            this.bgwTrainer = new System.ComponentModel.BackgroundWorker();
            this.chkAgentLearning = new System.Windows.Forms.CheckBox();
            this.grpEnvironment = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.udEnvironmentObstacle = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.udEnvironmentTrap = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.udEnvironmentLargeFood = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.udEnvironmentSmallFood = new System.Windows.Forms.NumericUpDown();
            this.udEnvironmentDensity = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.udEnvironmentSize = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.pbTraining = new System.Windows.Forms.ProgressBar();
            this.btnNew = new System.Windows.Forms.Button();
            this.grpLearning = new System.Windows.Forms.GroupBox();
            this.udLearningDecay = new System.Windows.Forms.NumericUpDown();
            this.udLearningRate = new System.Windows.Forms.NumericUpDown();
            this.udLearningSteps = new System.Windows.Forms.NumericUpDown();
            this.udLearningEpochs = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.grpStats = new System.Windows.Forms.GroupBox();
            this.lblStatsMax = new System.Windows.Forms.Label();
            this.lblStatsAvg = new System.Windows.Forms.Label();
            this.lblStatsMin = new System.Windows.Forms.Label();
            this.lblStatsSize = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTrain = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.grpEvolution = new System.Windows.Forms.GroupBox();
            this.udEvolutionStrength = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.udEvolutionCoverage = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.udEvolutionAction = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.udEvolutionSensor = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.udEvolutionMatingRatio = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.udEvolutionSurvival = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.udEvolutionGenerations = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.btnRegen = new System.Windows.Forms.Button();
            this.chkAgentViewport = new System.Windows.Forms.CheckBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStep = new System.Windows.Forms.Button();
            tbcMain = new System.Windows.Forms.TabControl();
            tabManage = new System.Windows.Forms.TabPage();
            this.tabPreview = new System.Windows.Forms.TabPage();
            tbcMain.SuspendLayout();
            tabManage.SuspendLayout();
            this.grpEnvironment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentObstacle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentTrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentLargeFood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentSmallFood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentSize)).BeginInit();
            this.grpLearning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udLearningDecay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLearningRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLearningSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLearningEpochs)).BeginInit();
            this.grpStats.SuspendLayout();
            this.grpEvolution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionStrength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionCoverage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionMatingRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionSurvival)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionGenerations)).BeginInit();
            tabPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAgentview)).BeginInit();
            this.SuspendLayout();
            // 
            // tbcMain
            // 
            tbcMain.Controls.Add(tabManage);
            tbcMain.Controls.Add(tabPreview);
            tbcMain.Location = new System.Drawing.Point(1, 2);
            tbcMain.Name = "tbcMain";
            tbcMain.SelectedIndex = 0;
            tbcMain.Size = new System.Drawing.Size(898, 535);
            tbcMain.TabIndex = 11;
            // 
            // tabPreview
            // 
            tabPreview.Controls.Add(this.chkAgentLearning);
            tabPreview.Controls.Add(this.btnRegen);
            tabPreview.Controls.Add(this.chkAgentViewport);
            tabPreview.Controls.Add(this.btnStop);
            tabPreview.Controls.Add(this.btnStart);
            tabPreview.Controls.Add(this.btnStep);
            tabPreview.Controls.Add(this.gfxOverview);
            tabPreview.Controls.Add(this.picAgentview);
            tabPreview.Location = new System.Drawing.Point(4, 22);
            tabPreview.Name = "tabPreview";
            tabPreview.Padding = new System.Windows.Forms.Padding(3);
            tabPreview.Size = new System.Drawing.Size(890, 509);
            tabPreview.TabIndex = 0;
            tabPreview.Text = "Test Run";
            tabPreview.UseVisualStyleBackColor = true;
            tabPreview.Leave += new System.EventHandler(this.tabPreview_Leave);
            tabPreview.Enter += new System.EventHandler(this.tabPreview_Enter);
            // 
            // gfxOverview
            // 
            this.gfxOverview.BackColor = System.Drawing.Color.Black;
            this.gfxOverview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gfxOverview.Location = new System.Drawing.Point(7, 6);
            this.gfxOverview.Name = "gfxOverview";
            this.gfxOverview.Size = new System.Drawing.Size(430, 430);
            this.gfxOverview.TabIndex = 4;
            this.gfxOverview.VSync = false;
            this.gfxOverview.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.gfx_Wheel);
            this.gfxOverview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gfx_MouseMove);
            this.gfxOverview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gfx_MouseDown);
            this.gfxOverview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gfx_MouseUp);
            // 
            // picAgentview
            // 
            this.picAgentview.BackColor = System.Drawing.Color.White;
            this.picAgentview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAgentview.Location = new System.Drawing.Point(454, 6);
            this.picAgentview.Name = "picAgentview";
            this.picAgentview.Size = new System.Drawing.Size(430, 430);
            this.picAgentview.TabIndex = 1;
            this.picAgentview.TabStop = false;
            // 
            // tmrRender
            // 
            this.tmrRender.Interval = 45;
            this.tmrRender.Tick += new System.EventHandler(this.tmrRender_Tick);
            // 
            // tmrSimulate
            // 
            this.tmrSimulate.Tick += new System.EventHandler(this.tmrSimulate_Tick);
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "alife_population.dat";
            this.dlgOpen.Filter = "ALife Populations|*.dat|All files|*.*";
            // 
            // dlgSave
            // 
            this.dlgSave.FileName = "alife_population.dat";
            this.dlgSave.Filter = "ALife Populations|*.dat|All files|*.*";
            // 
            // tabManage
            // 
            tabManage.Controls.Add(this.zgcUtility);
            tabManage.Controls.Add(this.grpEnvironment);
            tabManage.Controls.Add(this.pbTraining);
            tabManage.Controls.Add(this.btnNew);
            tabManage.Controls.Add(this.grpLearning);
            tabManage.Controls.Add(this.grpStats);
            tabManage.Controls.Add(this.btnTrain);
            tabManage.Controls.Add(this.btnSave);
            tabManage.Controls.Add(this.btnLoad);
            tabManage.Controls.Add(this.grpEvolution);
            tabManage.Location = new System.Drawing.Point(4, 22);
            tabManage.Name = "tabManage";
            tabManage.Padding = new System.Windows.Forms.Padding(3);
            tabManage.Size = new System.Drawing.Size(890, 509);
            tabManage.TabIndex = 1;
            tabManage.Text = "Manage Population";
            tabManage.UseVisualStyleBackColor = true;
            // 
            // zgcUtility
            // 
            this.zgcUtility.IsAntiAlias = true;
            this.zgcUtility.IsEnableHPan = false;
            this.zgcUtility.IsEnableHZoom = false;
            this.zgcUtility.IsEnableVPan = false;
            this.zgcUtility.IsEnableVZoom = false;
            this.zgcUtility.IsEnableWheelZoom = false;
            this.zgcUtility.Location = new System.Drawing.Point(324, 8);
            this.zgcUtility.Name = "zgcUtility";
            this.zgcUtility.ScrollGrace = 0;
            this.zgcUtility.ScrollMaxX = 0;
            this.zgcUtility.ScrollMaxY = 0;
            this.zgcUtility.ScrollMaxY2 = 0;
            this.zgcUtility.ScrollMinX = 0;
            this.zgcUtility.ScrollMinY = 0;
            this.zgcUtility.ScrollMinY2 = 0;
            this.zgcUtility.SelectModifierKeys = System.Windows.Forms.Keys.None;
            this.zgcUtility.Size = new System.Drawing.Size(560, 331);
            this.zgcUtility.TabIndex = 26;
            // 
            // bgwTrainer
            // 
            this.bgwTrainer.WorkerReportsProgress = true;
            this.bgwTrainer.WorkerSupportsCancellation = true;
            this.bgwTrainer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwTrainer_DoWork);
            this.bgwTrainer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwTrainer_RunWorkerCompleted);
            this.bgwTrainer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwTrainer_ProgressChanged);
            // 
            // chkAgentLearning
            // 
            this.chkAgentLearning.AutoSize = true;
            this.chkAgentLearning.Location = new System.Drawing.Point(739, 476);
            this.chkAgentLearning.Name = "chkAgentLearning";
            this.chkAgentLearning.Size = new System.Drawing.Size(110, 17);
            this.chkAgentLearning.TabIndex = 17;
            this.chkAgentLearning.Text = "Learn During Run";
            this.chkAgentLearning.UseVisualStyleBackColor = true;
            // 
            // grpEnvironment
            // 
            this.grpEnvironment.Controls.Add(this.label26);
            this.grpEnvironment.Controls.Add(this.udEnvironmentObstacle);
            this.grpEnvironment.Controls.Add(this.label25);
            this.grpEnvironment.Controls.Add(this.udEnvironmentTrap);
            this.grpEnvironment.Controls.Add(this.label24);
            this.grpEnvironment.Controls.Add(this.udEnvironmentLargeFood);
            this.grpEnvironment.Controls.Add(this.label23);
            this.grpEnvironment.Controls.Add(this.udEnvironmentSmallFood);
            this.grpEnvironment.Controls.Add(this.udEnvironmentDensity);
            this.grpEnvironment.Controls.Add(this.label21);
            this.grpEnvironment.Controls.Add(this.udEnvironmentSize);
            this.grpEnvironment.Controls.Add(this.label20);
            this.grpEnvironment.Controls.Add(this.label22);
            this.grpEnvironment.Enabled = false;
            this.grpEnvironment.Location = new System.Drawing.Point(7, 8);
            this.grpEnvironment.Name = "grpEnvironment";
            this.grpEnvironment.Size = new System.Drawing.Size(311, 210);
            this.grpEnvironment.TabIndex = 25;
            this.grpEnvironment.TabStop = false;
            this.grpEnvironment.Text = "Environment";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(231, 133);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(68, 23);
            this.label26.TabIndex = 21;
            this.label26.Text = "Obstacle";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // udEnvironmentObstacle
            // 
            this.udEnvironmentObstacle.Location = new System.Drawing.Point(240, 156);
            this.udEnvironmentObstacle.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udEnvironmentObstacle.Name = "udEnvironmentObstacle";
            this.udEnvironmentObstacle.Size = new System.Drawing.Size(49, 20);
            this.udEnvironmentObstacle.TabIndex = 22;
            this.udEnvironmentObstacle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEnvironmentObstacle.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(167, 133);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(68, 23);
            this.label25.TabIndex = 19;
            this.label25.Text = "Trap";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // udEnvironmentTrap
            // 
            this.udEnvironmentTrap.Location = new System.Drawing.Point(176, 156);
            this.udEnvironmentTrap.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udEnvironmentTrap.Name = "udEnvironmentTrap";
            this.udEnvironmentTrap.Size = new System.Drawing.Size(49, 20);
            this.udEnvironmentTrap.TabIndex = 20;
            this.udEnvironmentTrap.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEnvironmentTrap.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(96, 133);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(68, 23);
            this.label24.TabIndex = 17;
            this.label24.Text = "Large Food";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // udEnvironmentLargeFood
            // 
            this.udEnvironmentLargeFood.Location = new System.Drawing.Point(105, 156);
            this.udEnvironmentLargeFood.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udEnvironmentLargeFood.Name = "udEnvironmentLargeFood";
            this.udEnvironmentLargeFood.Size = new System.Drawing.Size(49, 20);
            this.udEnvironmentLargeFood.TabIndex = 18;
            this.udEnvironmentLargeFood.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEnvironmentLargeFood.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(14, 133);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(68, 23);
            this.label23.TabIndex = 15;
            this.label23.Text = "Small Food";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // udEnvironmentSmallFood
            // 
            this.udEnvironmentSmallFood.Location = new System.Drawing.Point(23, 156);
            this.udEnvironmentSmallFood.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udEnvironmentSmallFood.Name = "udEnvironmentSmallFood";
            this.udEnvironmentSmallFood.Size = new System.Drawing.Size(49, 20);
            this.udEnvironmentSmallFood.TabIndex = 16;
            this.udEnvironmentSmallFood.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEnvironmentSmallFood.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // udEnvironmentDensity
            // 
            this.udEnvironmentDensity.DecimalPlaces = 2;
            this.udEnvironmentDensity.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.udEnvironmentDensity.Location = new System.Drawing.Point(160, 46);
            this.udEnvironmentDensity.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udEnvironmentDensity.Name = "udEnvironmentDensity";
            this.udEnvironmentDensity.Size = new System.Drawing.Size(56, 20);
            this.udEnvironmentDensity.TabIndex = 13;
            this.udEnvironmentDensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEnvironmentDensity.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(17, 43);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(137, 23);
            this.label21.TabIndex = 12;
            this.label21.Text = "Object Density:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udEnvironmentSize
            // 
            this.udEnvironmentSize.Location = new System.Drawing.Point(160, 20);
            this.udEnvironmentSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udEnvironmentSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.udEnvironmentSize.Name = "udEnvironmentSize";
            this.udEnvironmentSize.Size = new System.Drawing.Size(56, 20);
            this.udEnvironmentSize.TabIndex = 7;
            this.udEnvironmentSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEnvironmentSize.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(17, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(137, 23);
            this.label20.TabIndex = 6;
            this.label20.Text = "Map Size:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(6, 111);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(299, 23);
            this.label22.TabIndex = 14;
            this.label22.Text = "Object Type Weights";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbTraining
            // 
            this.pbTraining.Enabled = false;
            this.pbTraining.Location = new System.Drawing.Point(7, 479);
            this.pbTraining.Name = "pbTraining";
            this.pbTraining.Size = new System.Drawing.Size(877, 23);
            this.pbTraining.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbTraining.TabIndex = 23;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(553, 350);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(108, 26);
            this.btnNew.TabIndex = 24;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // grpLearning
            // 
            this.grpLearning.Controls.Add(this.udLearningDecay);
            this.grpLearning.Controls.Add(this.udLearningRate);
            this.grpLearning.Controls.Add(this.udLearningSteps);
            this.grpLearning.Controls.Add(this.udLearningEpochs);
            this.grpLearning.Controls.Add(this.label8);
            this.grpLearning.Controls.Add(this.label7);
            this.grpLearning.Controls.Add(this.label6);
            this.grpLearning.Controls.Add(this.label5);
            this.grpLearning.Enabled = false;
            this.grpLearning.Location = new System.Drawing.Point(324, 345);
            this.grpLearning.Name = "grpLearning";
            this.grpLearning.Size = new System.Drawing.Size(225, 128);
            this.grpLearning.TabIndex = 20;
            this.grpLearning.TabStop = false;
            this.grpLearning.Text = "Reinforcement Settings";
            // 
            // udLearningDecay
            // 
            this.udLearningDecay.DecimalPlaces = 2;
            this.udLearningDecay.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.udLearningDecay.Location = new System.Drawing.Point(160, 99);
            this.udLearningDecay.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            65536});
            this.udLearningDecay.Name = "udLearningDecay";
            this.udLearningDecay.Size = new System.Drawing.Size(56, 20);
            this.udLearningDecay.TabIndex = 8;
            this.udLearningDecay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // udLearningRate
            // 
            this.udLearningRate.DecimalPlaces = 2;
            this.udLearningRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.udLearningRate.Location = new System.Drawing.Point(160, 73);
            this.udLearningRate.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.udLearningRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.udLearningRate.Name = "udLearningRate";
            this.udLearningRate.Size = new System.Drawing.Size(56, 20);
            this.udLearningRate.TabIndex = 7;
            this.udLearningRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udLearningRate.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // udLearningSteps
            // 
            this.udLearningSteps.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.udLearningSteps.Location = new System.Drawing.Point(160, 47);
            this.udLearningSteps.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.udLearningSteps.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udLearningSteps.Name = "udLearningSteps";
            this.udLearningSteps.Size = new System.Drawing.Size(56, 20);
            this.udLearningSteps.TabIndex = 6;
            this.udLearningSteps.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udLearningSteps.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // udLearningEpochs
            // 
            this.udLearningEpochs.Location = new System.Drawing.Point(160, 19);
            this.udLearningEpochs.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udLearningEpochs.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udLearningEpochs.Name = "udLearningEpochs";
            this.udLearningEpochs.Size = new System.Drawing.Size(56, 20);
            this.udLearningEpochs.TabIndex = 5;
            this.udLearningEpochs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udLearningEpochs.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(17, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(137, 23);
            this.label8.TabIndex = 4;
            this.label8.Text = "Learning Rate Decay:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(17, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(137, 23);
            this.label7.TabIndex = 3;
            this.label7.Text = "Initial Learning Rate:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(17, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(137, 23);
            this.label6.TabIndex = 2;
            this.label6.Text = "Steps per Epoch:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(17, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(137, 23);
            this.label5.TabIndex = 1;
            this.label5.Text = "Epochs per Generation:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpStats
            // 
            this.grpStats.Controls.Add(this.lblStatsMax);
            this.grpStats.Controls.Add(this.lblStatsAvg);
            this.grpStats.Controls.Add(this.lblStatsMin);
            this.grpStats.Controls.Add(this.lblStatsSize);
            this.grpStats.Controls.Add(this.label4);
            this.grpStats.Controls.Add(this.label2);
            this.grpStats.Controls.Add(this.label3);
            this.grpStats.Controls.Add(this.label1);
            this.grpStats.Enabled = false;
            this.grpStats.Location = new System.Drawing.Point(667, 345);
            this.grpStats.Name = "grpStats";
            this.grpStats.Size = new System.Drawing.Size(217, 128);
            this.grpStats.TabIndex = 22;
            this.grpStats.TabStop = false;
            this.grpStats.Text = "Population Stats";
            // 
            // lblStatsMax
            // 
            this.lblStatsMax.Location = new System.Drawing.Point(133, 88);
            this.lblStatsMax.Name = "lblStatsMax";
            this.lblStatsMax.Size = new System.Drawing.Size(59, 23);
            this.lblStatsMax.TabIndex = 8;
            this.lblStatsMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatsAvg
            // 
            this.lblStatsAvg.Location = new System.Drawing.Point(133, 65);
            this.lblStatsAvg.Name = "lblStatsAvg";
            this.lblStatsAvg.Size = new System.Drawing.Size(59, 23);
            this.lblStatsAvg.TabIndex = 7;
            this.lblStatsAvg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatsMin
            // 
            this.lblStatsMin.Location = new System.Drawing.Point(133, 42);
            this.lblStatsMin.Name = "lblStatsMin";
            this.lblStatsMin.Size = new System.Drawing.Size(59, 23);
            this.lblStatsMin.TabIndex = 6;
            this.lblStatsMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatsSize
            // 
            this.lblStatsSize.Location = new System.Drawing.Point(133, 19);
            this.lblStatsSize.Name = "lblStatsSize";
            this.lblStatsSize.Size = new System.Drawing.Size(59, 23);
            this.lblStatsSize.TabIndex = 5;
            this.lblStatsSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(27, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 4;
            this.label4.Text = "Maximum Utility:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Average Utility:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(27, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "Minimum Utility:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(27, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Population Size:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTrain
            // 
            this.btnTrain.Enabled = false;
            this.btnTrain.Location = new System.Drawing.Point(552, 445);
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Size = new System.Drawing.Size(109, 26);
            this.btnTrain.TabIndex = 21;
            this.btnTrain.Text = "Train";
            this.btnTrain.UseVisualStyleBackColor = true;
            this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(552, 414);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(108, 26);
            this.btnSave.TabIndex = 17;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(553, 382);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(108, 26);
            this.btnLoad.TabIndex = 18;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // grpEvolution
            // 
            this.grpEvolution.Controls.Add(this.udEvolutionStrength);
            this.grpEvolution.Controls.Add(this.label28);
            this.grpEvolution.Controls.Add(this.udEvolutionCoverage);
            this.grpEvolution.Controls.Add(this.label27);
            this.grpEvolution.Controls.Add(this.label19);
            this.grpEvolution.Controls.Add(this.label18);
            this.grpEvolution.Controls.Add(this.label15);
            this.grpEvolution.Controls.Add(this.udEvolutionAction);
            this.grpEvolution.Controls.Add(this.label14);
            this.grpEvolution.Controls.Add(this.label13);
            this.grpEvolution.Controls.Add(this.udEvolutionSensor);
            this.grpEvolution.Controls.Add(this.label12);
            this.grpEvolution.Controls.Add(this.udEvolutionMatingRatio);
            this.grpEvolution.Controls.Add(this.label11);
            this.grpEvolution.Controls.Add(this.udEvolutionSurvival);
            this.grpEvolution.Controls.Add(this.label10);
            this.grpEvolution.Controls.Add(this.udEvolutionGenerations);
            this.grpEvolution.Controls.Add(this.label9);
            this.grpEvolution.Controls.Add(this.label16);
            this.grpEvolution.Controls.Add(this.label17);
            this.grpEvolution.Enabled = false;
            this.grpEvolution.Location = new System.Drawing.Point(7, 224);
            this.grpEvolution.Name = "grpEvolution";
            this.grpEvolution.Size = new System.Drawing.Size(311, 249);
            this.grpEvolution.TabIndex = 19;
            this.grpEvolution.TabStop = false;
            this.grpEvolution.Text = "Evolution Settings";
            // 
            // udEvolutionStrength
            // 
            this.udEvolutionStrength.DecimalPlaces = 2;
            this.udEvolutionStrength.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.udEvolutionStrength.Location = new System.Drawing.Point(155, 131);
            this.udEvolutionStrength.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udEvolutionStrength.Name = "udEvolutionStrength";
            this.udEvolutionStrength.Size = new System.Drawing.Size(56, 20);
            this.udEvolutionStrength.TabIndex = 28;
            this.udEvolutionStrength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEvolutionStrength.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(12, 128);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(137, 23);
            this.label28.TabIndex = 27;
            this.label28.Text = "Mutation Strength:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udEvolutionCoverage
            // 
            this.udEvolutionCoverage.DecimalPlaces = 2;
            this.udEvolutionCoverage.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.udEvolutionCoverage.Location = new System.Drawing.Point(155, 105);
            this.udEvolutionCoverage.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udEvolutionCoverage.Name = "udEvolutionCoverage";
            this.udEvolutionCoverage.Size = new System.Drawing.Size(56, 20);
            this.udEvolutionCoverage.TabIndex = 26;
            this.udEvolutionCoverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEvolutionCoverage.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(12, 102);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(137, 23);
            this.label27.TabIndex = 25;
            this.label27.Text = "Mutation Coverage:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(55, 215);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(211, 23);
            this.label19.TabIndex = 24;
            this.label19.Text = "Set to 0 to disable.";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label18.Location = new System.Drawing.Point(43, 220);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(17, 10);
            this.label18.TabIndex = 23;
            this.label18.Text = "*";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label15.Location = new System.Drawing.Point(278, 186);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 10);
            this.label15.TabIndex = 22;
            this.label15.Text = "*";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udEvolutionAction
            // 
            this.udEvolutionAction.Location = new System.Drawing.Point(155, 183);
            this.udEvolutionAction.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.udEvolutionAction.Name = "udEvolutionAction";
            this.udEvolutionAction.Size = new System.Drawing.Size(56, 20);
            this.udEvolutionAction.TabIndex = 20;
            this.udEvolutionAction.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(-11, 180);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 23);
            this.label14.TabIndex = 19;
            this.label14.Text = "New Action Every:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.Location = new System.Drawing.Point(278, 160);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 10);
            this.label13.TabIndex = 14;
            this.label13.Text = "*";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udEvolutionSensor
            // 
            this.udEvolutionSensor.Location = new System.Drawing.Point(155, 157);
            this.udEvolutionSensor.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.udEvolutionSensor.Name = "udEvolutionSensor";
            this.udEvolutionSensor.Size = new System.Drawing.Size(56, 20);
            this.udEvolutionSensor.TabIndex = 13;
            this.udEvolutionSensor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEvolutionSensor.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(-11, 154);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 23);
            this.label12.TabIndex = 12;
            this.label12.Text = "Enlarge Sensor Every:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udEvolutionMatingRatio
            // 
            this.udEvolutionMatingRatio.DecimalPlaces = 2;
            this.udEvolutionMatingRatio.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.udEvolutionMatingRatio.Location = new System.Drawing.Point(155, 79);
            this.udEvolutionMatingRatio.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udEvolutionMatingRatio.Name = "udEvolutionMatingRatio";
            this.udEvolutionMatingRatio.Size = new System.Drawing.Size(56, 20);
            this.udEvolutionMatingRatio.TabIndex = 11;
            this.udEvolutionMatingRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEvolutionMatingRatio.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(12, 76);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(137, 23);
            this.label11.TabIndex = 10;
            this.label11.Text = "Mating / Mutation Ratio:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udEvolutionSurvival
            // 
            this.udEvolutionSurvival.DecimalPlaces = 2;
            this.udEvolutionSurvival.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.udEvolutionSurvival.Location = new System.Drawing.Point(155, 53);
            this.udEvolutionSurvival.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udEvolutionSurvival.Name = "udEvolutionSurvival";
            this.udEvolutionSurvival.Size = new System.Drawing.Size(56, 20);
            this.udEvolutionSurvival.TabIndex = 9;
            this.udEvolutionSurvival.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEvolutionSurvival.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(137, 23);
            this.label10.TabIndex = 8;
            this.label10.Text = "Survival Rate:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udEvolutionGenerations
            // 
            this.udEvolutionGenerations.Location = new System.Drawing.Point(155, 27);
            this.udEvolutionGenerations.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udEvolutionGenerations.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udEvolutionGenerations.Name = "udEvolutionGenerations";
            this.udEvolutionGenerations.Size = new System.Drawing.Size(56, 20);
            this.udEvolutionGenerations.TabIndex = 7;
            this.udEvolutionGenerations.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udEvolutionGenerations.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(137, 23);
            this.label9.TabIndex = 6;
            this.label9.Text = "Generations:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(215, 155);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(74, 23);
            this.label16.TabIndex = 18;
            this.label16.Text = "Generations.";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(215, 181);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(74, 23);
            this.label17.TabIndex = 21;
            this.label17.Text = "Generations.";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRegen
            // 
            this.btnRegen.Location = new System.Drawing.Point(562, 451);
            this.btnRegen.Name = "btnRegen";
            this.btnRegen.Size = new System.Drawing.Size(171, 42);
            this.btnRegen.TabIndex = 16;
            this.btnRegen.Text = "Regenerate";
            this.btnRegen.UseVisualStyleBackColor = true;
            this.btnRegen.Click += new System.EventHandler(this.btnRegen_Click);
            // 
            // chkAgentViewport
            // 
            this.chkAgentViewport.AutoSize = true;
            this.chkAgentViewport.Checked = true;
            this.chkAgentViewport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAgentViewport.Location = new System.Drawing.Point(739, 453);
            this.chkAgentViewport.Name = "chkAgentViewport";
            this.chkAgentViewport.Size = new System.Drawing.Size(136, 17);
            this.chkAgentViewport.TabIndex = 15;
            this.chkAgentViewport.Text = "Render Agent Viewport";
            this.chkAgentViewport.UseVisualStyleBackColor = true;
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(385, 451);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(171, 42);
            this.btnStop.TabIndex = 13;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(31, 451);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(171, 42);
            this.btnStart.TabIndex = 12;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStep
            // 
            this.btnStep.Location = new System.Drawing.Point(208, 451);
            this.btnStep.Name = "btnStep";
            this.btnStep.Size = new System.Drawing.Size(171, 42);
            this.btnStep.TabIndex = 11;
            this.btnStep.Text = "Step";
            this.btnStep.UseVisualStyleBackColor = true;
            this.btnStep.Click += new System.EventHandler(this.btnStep_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 538);
            this.Controls.Add(tbcMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ALife Simulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            tbcMain.ResumeLayout(false);
            tabManage.ResumeLayout(false);
            this.grpEnvironment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentObstacle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentTrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentLargeFood)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentSmallFood)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEnvironmentSize)).EndInit();
            this.grpLearning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udLearningDecay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLearningRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLearningSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLearningEpochs)).EndInit();
            this.grpStats.ResumeLayout(false);
            this.grpEvolution.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionStrength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionCoverage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionMatingRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionSurvival)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEvolutionGenerations)).EndInit();
            tabPreview.ResumeLayout(false);
            tabPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAgentview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private OpenTK.GLControl gfxOverview;
        private System.Windows.Forms.PictureBox picAgentview;
        private System.Windows.Forms.Timer tmrRender;
        private System.Windows.Forms.Timer tmrSimulate;
        private System.Windows.Forms.Button btnRegen;
        private System.Windows.Forms.CheckBox chkAgentViewport;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStep;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.ComponentModel.BackgroundWorker bgwTrainer;
        private System.Windows.Forms.GroupBox grpEvolution;
        private System.Windows.Forms.ProgressBar pbTraining;
        private System.Windows.Forms.GroupBox grpStats;
        private System.Windows.Forms.Button btnTrain;
        private System.Windows.Forms.GroupBox grpLearning;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Label lblStatsMax;
        private System.Windows.Forms.Label lblStatsAvg;
        private System.Windows.Forms.Label lblStatsMin;
        private System.Windows.Forms.Label lblStatsSize;
        private System.Windows.Forms.GroupBox grpEnvironment;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown udEnvironmentObstacle;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown udEnvironmentTrap;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown udEnvironmentLargeFood;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown udEnvironmentSmallFood;
        private System.Windows.Forms.NumericUpDown udEnvironmentDensity;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown udEnvironmentSize;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TabPage tabPreview;
        private System.Windows.Forms.NumericUpDown udLearningEpochs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown udLearningRate;
        private System.Windows.Forms.NumericUpDown udLearningSteps;
        private System.Windows.Forms.NumericUpDown udLearningDecay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown udEvolutionMatingRatio;
        private System.Windows.Forms.NumericUpDown udEvolutionSurvival;
        private System.Windows.Forms.NumericUpDown udEvolutionGenerations;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown udEvolutionAction;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown udEvolutionSensor;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown udEvolutionCoverage;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown udEvolutionStrength;
        private System.Windows.Forms.Label label28;
        private ZedGraph.ZedGraphControl zgcUtility;
        private System.Windows.Forms.CheckBox chkAgentLearning;
    }
}
