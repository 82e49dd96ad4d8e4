namespace GalroNex
{
    partial class LiveSession
    {
        /// <summary> 
        /// Vereiste ontwerpervariabele.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Release alle gebruikte resources.
        /// </summary>
        /// <param name="disposing">true als beheerde resources moeten worden verwijderd; anders false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Onderdeel ontwerpen van Windows Forms

        /// <summary> 
        /// Ondersteuningsmethode voor Designer - wijzig de inhoud van deze methode niet met de codebewerker.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveSession));
            this.bp_4 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.avgTotal = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.stdevTotal = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.deltaTotal = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.maxTotal = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.minTotal = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.recentTemp = new System.Windows.Forms.Label();
            this.machineIdLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.interval = new System.Windows.Forms.Label();
            this.requestLive = new System.Windows.Forms.Panel();
            this.print = new System.Windows.Forms.PictureBox();
            this.cancelLive = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.saveSession = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cartesianChart1 = new LiveCharts.WinForms.CartesianChart();
            this.scrollerChart = new LiveCharts.WinForms.CartesianChart();
            this.bp_1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.resetButton = new System.Windows.Forms.Button();
            this.saveSessionButton = new System.Windows.Forms.Button();
            this.discardSessionButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.timeWindow = new System.Windows.Forms.ComboBox();
            this.undoButton = new System.Windows.Forms.Button();
            this.StopSessionButton = new System.Windows.Forms.Button();
            this.startSessionButton = new System.Windows.Forms.Button();
            this.minWeergave = new System.Windows.Forms.Label();
            this.maxWeergave = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.bp_3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.memoField = new System.Windows.Forms.TextBox();
            this.bp_2 = new System.Windows.Forms.Panel();
            this.saveDiscardBtn = new System.Windows.Forms.Button();
            this.exportBtn = new System.Windows.Forms.Button();
            this.exportSelection = new System.Windows.Forms.ComboBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.bp_6 = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.serialCode = new System.Windows.Forms.Label();
            this.datumLabel = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.bp_5 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.avgZoomed = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.stdevZoomed = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.deltaZoomed = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.maxZoomed = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.minZoomed = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.companyOverlay = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.HoverPanel = new System.Windows.Forms.Panel();
            this.ltottime = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.luntiltime = new System.Windows.Forms.Label();
            this.lfromtime = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.timeZoomed = new System.Windows.Forms.Label();
            this.bp_4.SuspendLayout();
            this.requestLive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.print)).BeginInit();
            this.cancelLive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.saveSession.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.bp_1.SuspendLayout();
            this.bp_3.SuspendLayout();
            this.bp_2.SuspendLayout();
            this.bp_6.SuspendLayout();
            this.bp_5.SuspendLayout();
            this.HoverPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bp_4
            // 
            this.bp_4.BackColor = System.Drawing.Color.White;
            this.bp_4.Controls.Add(this.label7);
            this.bp_4.Controls.Add(this.avgTotal);
            this.bp_4.Controls.Add(this.label4);
            this.bp_4.Controls.Add(this.label8);
            this.bp_4.Controls.Add(this.stdevTotal);
            this.bp_4.Controls.Add(this.label6);
            this.bp_4.Controls.Add(this.deltaTotal);
            this.bp_4.Controls.Add(this.label3);
            this.bp_4.Controls.Add(this.maxTotal);
            this.bp_4.Controls.Add(this.label1);
            this.bp_4.Controls.Add(this.minTotal);
            this.bp_4.Controls.Add(this.panel6);
            this.bp_4.Location = new System.Drawing.Point(256, 522);
            this.bp_4.Name = "bp_4";
            this.bp_4.Size = new System.Drawing.Size(168, 168);
            this.bp_4.TabIndex = 17;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label7.Location = new System.Drawing.Point(7, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 20);
            this.label7.TabIndex = 61;
            this.label7.Text = "Avg";
            // 
            // avgTotal
            // 
            this.avgTotal.AutoSize = true;
            this.avgTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.avgTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.avgTotal.Location = new System.Drawing.Point(73, 100);
            this.avgTotal.Name = "avgTotal";
            this.avgTotal.Size = new System.Drawing.Size(35, 20);
            this.avgTotal.TabIndex = 60;
            this.avgTotal.Text = "N/A";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label4.Location = new System.Drawing.Point(7, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 24);
            this.label4.TabIndex = 59;
            this.label4.Text = "Graph Total";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label8.Location = new System.Drawing.Point(7, 138);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 20);
            this.label8.TabIndex = 56;
            this.label8.Text = "stDev";
            // 
            // stdevTotal
            // 
            this.stdevTotal.AutoSize = true;
            this.stdevTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stdevTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.stdevTotal.Location = new System.Drawing.Point(73, 138);
            this.stdevTotal.Name = "stdevTotal";
            this.stdevTotal.Size = new System.Drawing.Size(35, 20);
            this.stdevTotal.TabIndex = 55;
            this.stdevTotal.Text = "N/A";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label6.Location = new System.Drawing.Point(7, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 20);
            this.label6.TabIndex = 54;
            this.label6.Text = "Delta";
            // 
            // deltaTotal
            // 
            this.deltaTotal.AutoSize = true;
            this.deltaTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deltaTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.deltaTotal.Location = new System.Drawing.Point(73, 120);
            this.deltaTotal.Name = "deltaTotal";
            this.deltaTotal.Size = new System.Drawing.Size(35, 20);
            this.deltaTotal.TabIndex = 53;
            this.deltaTotal.Text = "N/A";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label3.Location = new System.Drawing.Point(7, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 20);
            this.label3.TabIndex = 52;
            this.label3.Text = "Max";
            // 
            // maxTotal
            // 
            this.maxTotal.AutoSize = true;
            this.maxTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.maxTotal.Location = new System.Drawing.Point(73, 66);
            this.maxTotal.Name = "maxTotal";
            this.maxTotal.Size = new System.Drawing.Size(35, 20);
            this.maxTotal.TabIndex = 51;
            this.maxTotal.Text = "N/A";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label1.Location = new System.Drawing.Point(7, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 20);
            this.label1.TabIndex = 50;
            this.label1.Text = "Min";
            // 
            // minTotal
            // 
            this.minTotal.AutoSize = true;
            this.minTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minTotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.minTotal.Location = new System.Drawing.Point(73, 46);
            this.minTotal.Name = "minTotal";
            this.minTotal.Size = new System.Drawing.Size(35, 20);
            this.minTotal.TabIndex = 49;
            this.minTotal.Text = "N/A";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(158, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(10, 168);
            this.panel6.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label10.Location = new System.Drawing.Point(3, 75);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(111, 20);
            this.label10.TabIndex = 58;
            this.label10.Text = "Temperature";
            // 
            // recentTemp
            // 
            this.recentTemp.AutoSize = true;
            this.recentTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.recentTemp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.recentTemp.Location = new System.Drawing.Point(127, 75);
            this.recentTemp.Name = "recentTemp";
            this.recentTemp.Size = new System.Drawing.Size(35, 20);
            this.recentTemp.TabIndex = 57;
            this.recentTemp.Text = "N/A";
            this.recentTemp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // machineIdLabel
            // 
            this.machineIdLabel.AutoSize = true;
            this.machineIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.machineIdLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.machineIdLabel.Location = new System.Drawing.Point(126, 123);
            this.machineIdLabel.Name = "machineIdLabel";
            this.machineIdLabel.Size = new System.Drawing.Size(35, 20);
            this.machineIdLabel.TabIndex = 48;
            this.machineIdLabel.Text = "N/A";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label5.Location = new System.Drawing.Point(3, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.TabIndex = 47;
            this.label5.Text = "Machine ID";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label12.Location = new System.Drawing.Point(3, 55);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(114, 20);
            this.label12.TabIndex = 8;
            this.label12.Text = "Interval (sec)";
            // 
            // interval
            // 
            this.interval.AutoSize = true;
            this.interval.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.interval.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.interval.Location = new System.Drawing.Point(127, 55);
            this.interval.Name = "interval";
            this.interval.Size = new System.Drawing.Size(18, 20);
            this.interval.TabIndex = 6;
            this.interval.Text = "1";
            // 
            // requestLive
            // 
            this.requestLive.BackColor = System.Drawing.Color.White;
            this.requestLive.Controls.Add(this.print);
            this.requestLive.Location = new System.Drawing.Point(1266, 481);
            this.requestLive.Name = "requestLive";
            this.requestLive.Size = new System.Drawing.Size(94, 51);
            this.requestLive.TabIndex = 58;
            this.requestLive.Visible = false;
            this.requestLive.Click += new System.EventHandler(this.requestLive_Click);
            // 
            // print
            // 
            this.print.Image = ((System.Drawing.Image)(resources.GetObject("print.Image")));
            this.print.Location = new System.Drawing.Point(24, 2);
            this.print.Name = "print";
            this.print.Size = new System.Drawing.Size(45, 45);
            this.print.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.print.TabIndex = 38;
            this.print.TabStop = false;
            this.print.Click += new System.EventHandler(this.requestLive_Click);
            // 
            // cancelLive
            // 
            this.cancelLive.BackColor = System.Drawing.Color.White;
            this.cancelLive.Controls.Add(this.pictureBox2);
            this.cancelLive.Location = new System.Drawing.Point(1166, 481);
            this.cancelLive.Name = "cancelLive";
            this.cancelLive.Size = new System.Drawing.Size(94, 51);
            this.cancelLive.TabIndex = 59;
            this.cancelLive.Visible = false;
            this.cancelLive.Click += new System.EventHandler(this.cancelLive_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(24, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(45, 45);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 38;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.cancelLive_Click);
            // 
            // saveSession
            // 
            this.saveSession.BackColor = System.Drawing.Color.White;
            this.saveSession.Controls.Add(this.pictureBox1);
            this.saveSession.Location = new System.Drawing.Point(1066, 481);
            this.saveSession.Name = "saveSession";
            this.saveSession.Size = new System.Drawing.Size(94, 51);
            this.saveSession.TabIndex = 59;
            this.saveSession.Visible = false;
            this.saveSession.Click += new System.EventHandler(this.saveSession_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QuaroTo.Properties.Resources.floppy_disk;
            this.pictureBox1.Location = new System.Drawing.Point(24, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(45, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 38;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.saveSession_Click);
            // 
            // cartesianChart1
            // 
            this.cartesianChart1.BackColor = System.Drawing.Color.White;
            this.cartesianChart1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cartesianChart1.Location = new System.Drawing.Point(25, 14);
            this.cartesianChart1.Name = "cartesianChart1";
            this.cartesianChart1.Size = new System.Drawing.Size(1013, 432);
            this.cartesianChart1.TabIndex = 60;
            this.cartesianChart1.Text = "livechart";
            this.cartesianChart1.Visible = false;
            // 
            // scrollerChart
            // 
            this.scrollerChart.BackColor = System.Drawing.Color.White;
            this.scrollerChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.scrollerChart.Location = new System.Drawing.Point(25, 465);
            this.scrollerChart.Name = "scrollerChart";
            this.scrollerChart.Size = new System.Drawing.Size(1013, 45);
            this.scrollerChart.TabIndex = 61;
            this.scrollerChart.Text = "scrollerChart";
            this.scrollerChart.Visible = false;
            // 
            // bp_1
            // 
            this.bp_1.BackColor = System.Drawing.Color.White;
            this.bp_1.Controls.Add(this.panel2);
            this.bp_1.Controls.Add(this.resetButton);
            this.bp_1.Controls.Add(this.saveSessionButton);
            this.bp_1.Controls.Add(this.discardSessionButton);
            this.bp_1.Location = new System.Drawing.Point(773, 55);
            this.bp_1.Name = "bp_1";
            this.bp_1.Size = new System.Drawing.Size(265, 167);
            this.bp_1.TabIndex = 59;
            this.bp_1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(255, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(10, 167);
            this.panel2.TabIndex = 67;
            // 
            // resetButton
            // 
            this.resetButton.Enabled = false;
            this.resetButton.Location = new System.Drawing.Point(129, 43);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(110, 23);
            this.resetButton.TabIndex = 65;
            this.resetButton.Text = "Reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // saveSessionButton
            // 
            this.saveSessionButton.Enabled = false;
            this.saveSessionButton.Location = new System.Drawing.Point(129, 119);
            this.saveSessionButton.Name = "saveSessionButton";
            this.saveSessionButton.Size = new System.Drawing.Size(110, 23);
            this.saveSessionButton.TabIndex = 61;
            this.saveSessionButton.Text = "Save Session";
            this.saveSessionButton.UseVisualStyleBackColor = true;
            this.saveSessionButton.Visible = false;
            this.saveSessionButton.Click += new System.EventHandler(this.saveSession_Click);
            // 
            // discardSessionButton
            // 
            this.discardSessionButton.Enabled = false;
            this.discardSessionButton.Location = new System.Drawing.Point(13, 119);
            this.discardSessionButton.Name = "discardSessionButton";
            this.discardSessionButton.Size = new System.Drawing.Size(110, 23);
            this.discardSessionButton.TabIndex = 60;
            this.discardSessionButton.Text = "Discard Session";
            this.discardSessionButton.UseVisualStyleBackColor = true;
            this.discardSessionButton.Visible = false;
            this.discardSessionButton.Click += new System.EventHandler(this.discardLive_Click);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(115, 58);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(105, 23);
            this.button1.TabIndex = 65;
            this.button1.Text = "Reset";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // timeWindow
            // 
            this.timeWindow.Enabled = false;
            this.timeWindow.FormattingEnabled = true;
            this.timeWindow.Items.AddRange(new object[] {
            "30 sec",
            "1 min",
            "10 min",
            "30 min",
            "60 min",
            "Harmonica"});
            this.timeWindow.Location = new System.Drawing.Point(8, 60);
            this.timeWindow.Name = "timeWindow";
            this.timeWindow.Size = new System.Drawing.Size(101, 21);
            this.timeWindow.TabIndex = 66;
            this.timeWindow.Text = "30 sec";
            this.timeWindow.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // undoButton
            // 
            this.undoButton.Enabled = false;
            this.undoButton.Location = new System.Drawing.Point(8, 87);
            this.undoButton.Name = "undoButton";
            this.undoButton.Size = new System.Drawing.Size(212, 23);
            this.undoButton.TabIndex = 64;
            this.undoButton.Text = "Undo";
            this.undoButton.UseVisualStyleBackColor = true;
            this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
            // 
            // StopSessionButton
            // 
            this.StopSessionButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(232)))), ((int)(((byte)(219)))));
            this.StopSessionButton.Enabled = false;
            this.StopSessionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StopSessionButton.Location = new System.Drawing.Point(115, 135);
            this.StopSessionButton.Name = "StopSessionButton";
            this.StopSessionButton.Size = new System.Drawing.Size(105, 23);
            this.StopSessionButton.TabIndex = 59;
            this.StopSessionButton.Text = "Stop Session";
            this.StopSessionButton.UseVisualStyleBackColor = false;
            this.StopSessionButton.Visible = false;
            this.StopSessionButton.Click += new System.EventHandler(this.cancelLive_Click);
            // 
            // startSessionButton
            // 
            this.startSessionButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(232)))), ((int)(((byte)(219)))));
            this.startSessionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startSessionButton.ForeColor = System.Drawing.Color.Black;
            this.startSessionButton.Location = new System.Drawing.Point(115, 135);
            this.startSessionButton.Name = "startSessionButton";
            this.startSessionButton.Size = new System.Drawing.Size(105, 23);
            this.startSessionButton.TabIndex = 58;
            this.startSessionButton.Text = "Start Session";
            this.startSessionButton.UseVisualStyleBackColor = false;
            this.startSessionButton.Click += new System.EventHandler(this.requestLive_Click);
            // 
            // minWeergave
            // 
            this.minWeergave.AutoSize = true;
            this.minWeergave.BackColor = System.Drawing.Color.White;
            this.minWeergave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minWeergave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.minWeergave.Location = new System.Drawing.Point(977, 387);
            this.minWeergave.Name = "minWeergave";
            this.minWeergave.Size = new System.Drawing.Size(0, 16);
            this.minWeergave.TabIndex = 59;
            // 
            // maxWeergave
            // 
            this.maxWeergave.AutoSize = true;
            this.maxWeergave.BackColor = System.Drawing.Color.White;
            this.maxWeergave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxWeergave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.maxWeergave.Location = new System.Drawing.Point(973, 36);
            this.maxWeergave.Name = "maxWeergave";
            this.maxWeergave.Size = new System.Drawing.Size(0, 16);
            this.maxWeergave.TabIndex = 67;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(148, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(10, 108);
            this.panel4.TabIndex = 6;
            // 
            // bp_3
            // 
            this.bp_3.BackColor = System.Drawing.Color.White;
            this.bp_3.Controls.Add(this.label2);
            this.bp_3.Controls.Add(this.memoField);
            this.bp_3.Controls.Add(this.panel4);
            this.bp_3.Location = new System.Drawing.Point(625, 522);
            this.bp_3.Name = "bp_3";
            this.bp_3.Size = new System.Drawing.Size(158, 108);
            this.bp_3.TabIndex = 67;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label2.Location = new System.Drawing.Point(0, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 20);
            this.label2.TabIndex = 59;
            this.label2.Text = "Memo";
            // 
            // memoField
            // 
            this.memoField.Location = new System.Drawing.Point(4, 22);
            this.memoField.Multiline = true;
            this.memoField.Name = "memoField";
            this.memoField.Size = new System.Drawing.Size(138, 82);
            this.memoField.TabIndex = 7;
            // 
            // bp_2
            // 
            this.bp_2.BackColor = System.Drawing.Color.White;
            this.bp_2.Controls.Add(this.saveDiscardBtn);
            this.bp_2.Controls.Add(this.button1);
            this.bp_2.Controls.Add(this.exportBtn);
            this.bp_2.Controls.Add(this.StopSessionButton);
            this.bp_2.Controls.Add(this.undoButton);
            this.bp_2.Controls.Add(this.timeWindow);
            this.bp_2.Controls.Add(this.exportSelection);
            this.bp_2.Controls.Add(this.panel7);
            this.bp_2.Controls.Add(this.startSessionButton);
            this.bp_2.Location = new System.Drawing.Point(801, 522);
            this.bp_2.Name = "bp_2";
            this.bp_2.Size = new System.Drawing.Size(237, 168);
            this.bp_2.TabIndex = 68;
            // 
            // saveDiscardBtn
            // 
            this.saveDiscardBtn.BackColor = System.Drawing.Color.Transparent;
            this.saveDiscardBtn.Enabled = false;
            this.saveDiscardBtn.ForeColor = System.Drawing.Color.Black;
            this.saveDiscardBtn.Location = new System.Drawing.Point(8, 135);
            this.saveDiscardBtn.Name = "saveDiscardBtn";
            this.saveDiscardBtn.Size = new System.Drawing.Size(101, 23);
            this.saveDiscardBtn.TabIndex = 72;
            this.saveDiscardBtn.Text = "Save/Discard";
            this.saveDiscardBtn.UseVisualStyleBackColor = false;
            this.saveDiscardBtn.Click += new System.EventHandler(this.button7_Click);
            // 
            // exportBtn
            // 
            this.exportBtn.Enabled = false;
            this.exportBtn.Location = new System.Drawing.Point(115, 6);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(105, 23);
            this.exportBtn.TabIndex = 71;
            this.exportBtn.Text = "Export";
            this.exportBtn.UseVisualStyleBackColor = true;
            this.exportBtn.Click += new System.EventHandler(this.button5_Click);
            // 
            // exportSelection
            // 
            this.exportSelection.FormattingEnabled = true;
            this.exportSelection.Items.AddRange(new object[] {
            "CSV",
            "EXCEL",
            "PNG",
            "JPEG",
            "PDF",
            "SQL"});
            this.exportSelection.Location = new System.Drawing.Point(8, 8);
            this.exportSelection.Name = "exportSelection";
            this.exportSelection.Size = new System.Drawing.Size(101, 21);
            this.exportSelection.TabIndex = 70;
            this.exportSelection.Text = "CSV";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(227, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(10, 168);
            this.panel7.TabIndex = 6;
            // 
            // bp_6
            // 
            this.bp_6.BackColor = System.Drawing.Color.White;
            this.bp_6.Controls.Add(this.label19);
            this.bp_6.Controls.Add(this.serialCode);
            this.bp_6.Controls.Add(this.datumLabel);
            this.bp_6.Controls.Add(this.comboBox1);
            this.bp_6.Controls.Add(this.label15);
            this.bp_6.Controls.Add(this.label11);
            this.bp_6.Controls.Add(this.label10);
            this.bp_6.Controls.Add(this.panel3);
            this.bp_6.Controls.Add(this.recentTemp);
            this.bp_6.Controls.Add(this.interval);
            this.bp_6.Controls.Add(this.label12);
            this.bp_6.Controls.Add(this.label5);
            this.bp_6.Controls.Add(this.machineIdLabel);
            this.bp_6.Location = new System.Drawing.Point(25, 522);
            this.bp_6.Name = "bp_6";
            this.bp_6.Size = new System.Drawing.Size(214, 168);
            this.bp_6.TabIndex = 59;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label19.Location = new System.Drawing.Point(3, 144);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(102, 20);
            this.label19.TabIndex = 71;
            this.label19.Text = "Serial Code";
            // 
            // serialCode
            // 
            this.serialCode.AutoSize = true;
            this.serialCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.serialCode.Location = new System.Drawing.Point(126, 144);
            this.serialCode.Name = "serialCode";
            this.serialCode.Size = new System.Drawing.Size(35, 20);
            this.serialCode.TabIndex = 72;
            this.serialCode.Text = "N/A";
            // 
            // datumLabel
            // 
            this.datumLabel.AutoSize = true;
            this.datumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datumLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.datumLabel.Location = new System.Drawing.Point(11, 34);
            this.datumLabel.Name = "datumLabel";
            this.datumLabel.Size = new System.Drawing.Size(0, 16);
            this.datumLabel.TabIndex = 70;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(84, 100);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(114, 21);
            this.comboBox1.TabIndex = 69;
            this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label15.Location = new System.Drawing.Point(3, 100);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 20);
            this.label15.TabIndex = 63;
            this.label15.Text = "Operator";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label11.Location = new System.Drawing.Point(3, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(176, 24);
            this.label11.TabIndex = 62;
            this.label11.Text = "Graph Information";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(204, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(10, 168);
            this.panel3.TabIndex = 6;
            // 
            // bp_5
            // 
            this.bp_5.BackColor = System.Drawing.Color.White;
            this.bp_5.Controls.Add(this.label23);
            this.bp_5.Controls.Add(this.timeZoomed);
            this.bp_5.Controls.Add(this.label9);
            this.bp_5.Controls.Add(this.avgZoomed);
            this.bp_5.Controls.Add(this.label13);
            this.bp_5.Controls.Add(this.label14);
            this.bp_5.Controls.Add(this.stdevZoomed);
            this.bp_5.Controls.Add(this.label16);
            this.bp_5.Controls.Add(this.deltaZoomed);
            this.bp_5.Controls.Add(this.label18);
            this.bp_5.Controls.Add(this.maxZoomed);
            this.bp_5.Controls.Add(this.label20);
            this.bp_5.Controls.Add(this.minZoomed);
            this.bp_5.Controls.Add(this.panel8);
            this.bp_5.Location = new System.Drawing.Point(442, 522);
            this.bp_5.Name = "bp_5";
            this.bp_5.Size = new System.Drawing.Size(168, 168);
            this.bp_5.TabIndex = 62;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label9.Location = new System.Drawing.Point(7, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 20);
            this.label9.TabIndex = 61;
            this.label9.Text = "Avg";
            // 
            // avgZoomed
            // 
            this.avgZoomed.AutoSize = true;
            this.avgZoomed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.avgZoomed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.avgZoomed.Location = new System.Drawing.Point(73, 100);
            this.avgZoomed.Name = "avgZoomed";
            this.avgZoomed.Size = new System.Drawing.Size(35, 20);
            this.avgZoomed.TabIndex = 60;
            this.avgZoomed.Text = "N/A";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label13.Location = new System.Drawing.Point(7, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(151, 24);
            this.label13.TabIndex = 59;
            this.label13.Text = "Graph Zoomed";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label14.Location = new System.Drawing.Point(7, 138);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(55, 20);
            this.label14.TabIndex = 56;
            this.label14.Text = "stDev";
            // 
            // stdevZoomed
            // 
            this.stdevZoomed.AutoSize = true;
            this.stdevZoomed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stdevZoomed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.stdevZoomed.Location = new System.Drawing.Point(73, 138);
            this.stdevZoomed.Name = "stdevZoomed";
            this.stdevZoomed.Size = new System.Drawing.Size(35, 20);
            this.stdevZoomed.TabIndex = 55;
            this.stdevZoomed.Text = "N/A";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label16.Location = new System.Drawing.Point(7, 120);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(52, 20);
            this.label16.TabIndex = 54;
            this.label16.Text = "Delta";
            // 
            // deltaZoomed
            // 
            this.deltaZoomed.AutoSize = true;
            this.deltaZoomed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deltaZoomed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.deltaZoomed.Location = new System.Drawing.Point(73, 120);
            this.deltaZoomed.Name = "deltaZoomed";
            this.deltaZoomed.Size = new System.Drawing.Size(35, 20);
            this.deltaZoomed.TabIndex = 53;
            this.deltaZoomed.Text = "N/A";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label18.Location = new System.Drawing.Point(7, 56);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 20);
            this.label18.TabIndex = 52;
            this.label18.Text = "Max";
            // 
            // maxZoomed
            // 
            this.maxZoomed.AutoSize = true;
            this.maxZoomed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxZoomed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.maxZoomed.Location = new System.Drawing.Point(73, 56);
            this.maxZoomed.Name = "maxZoomed";
            this.maxZoomed.Size = new System.Drawing.Size(35, 20);
            this.maxZoomed.TabIndex = 51;
            this.maxZoomed.Text = "N/A";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label20.Location = new System.Drawing.Point(7, 36);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(37, 20);
            this.label20.TabIndex = 50;
            this.label20.Text = "Min";
            // 
            // minZoomed
            // 
            this.minZoomed.AutoSize = true;
            this.minZoomed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minZoomed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.minZoomed.Location = new System.Drawing.Point(73, 36);
            this.minZoomed.Name = "minZoomed";
            this.minZoomed.Size = new System.Drawing.Size(35, 20);
            this.minZoomed.TabIndex = 49;
            this.minZoomed.Text = "N/A";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(158, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(10, 168);
            this.panel8.TabIndex = 6;
            // 
            // companyOverlay
            // 
            this.companyOverlay.AutoSize = true;
            this.companyOverlay.Location = new System.Drawing.Point(626, 641);
            this.companyOverlay.Name = "companyOverlay";
            this.companyOverlay.Size = new System.Drawing.Size(0, 13);
            this.companyOverlay.TabIndex = 69;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 34);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 13);
            this.label17.TabIndex = 71;
            this.label17.Text = "label17";
            // 
            // HoverPanel
            // 
            this.HoverPanel.BackColor = System.Drawing.Color.White;
            this.HoverPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HoverPanel.Controls.Add(this.ltottime);
            this.HoverPanel.Controls.Add(this.label25);
            this.HoverPanel.Controls.Add(this.luntiltime);
            this.HoverPanel.Controls.Add(this.lfromtime);
            this.HoverPanel.Controls.Add(this.label21);
            this.HoverPanel.Controls.Add(this.label22);
            this.HoverPanel.Location = new System.Drawing.Point(39, 24);
            this.HoverPanel.Name = "HoverPanel";
            this.HoverPanel.Size = new System.Drawing.Size(121, 64);
            this.HoverPanel.TabIndex = 87;
            this.HoverPanel.Visible = false;
            // 
            // ltottime
            // 
            this.ltottime.AutoSize = true;
            this.ltottime.Location = new System.Drawing.Point(50, 41);
            this.ltottime.Name = "ltottime";
            this.ltottime.Size = new System.Drawing.Size(49, 13);
            this.ltottime.TabIndex = 5;
            this.ltottime.Text = "01:00:23";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(12, 41);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(36, 13);
            this.label25.TabIndex = 4;
            this.label25.Text = "Total";
            // 
            // luntiltime
            // 
            this.luntiltime.AutoSize = true;
            this.luntiltime.Location = new System.Drawing.Point(50, 25);
            this.luntiltime.Name = "luntiltime";
            this.luntiltime.Size = new System.Drawing.Size(49, 13);
            this.luntiltime.TabIndex = 3;
            this.luntiltime.Text = "01:00:23";
            // 
            // lfromtime
            // 
            this.lfromtime.AutoSize = true;
            this.lfromtime.Location = new System.Drawing.Point(50, 8);
            this.lfromtime.Name = "lfromtime";
            this.lfromtime.Size = new System.Drawing.Size(49, 13);
            this.lfromtime.TabIndex = 2;
            this.lfromtime.Text = "00:00:00";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(12, 25);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(33, 13);
            this.label21.TabIndex = 1;
            this.label21.Text = "Until";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(12, 8);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(34, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "From";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.label23.Location = new System.Drawing.Point(7, 76);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(47, 20);
            this.label23.TabIndex = 63;
            this.label23.Text = "Time";
            // 
            // timeZoomed
            // 
            this.timeZoomed.AutoSize = true;
            this.timeZoomed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeZoomed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(42)))), ((int)(((byte)(41)))));
            this.timeZoomed.Location = new System.Drawing.Point(73, 76);
            this.timeZoomed.Name = "timeZoomed";
            this.timeZoomed.Size = new System.Drawing.Size(35, 20);
            this.timeZoomed.TabIndex = 62;
            this.timeZoomed.Text = "N/A";
            // 
            // LiveSession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(209)))), ((int)(((byte)(236)))));
            this.Controls.Add(this.HoverPanel);
            this.Controls.Add(this.companyOverlay);
            this.Controls.Add(this.bp_5);
            this.Controls.Add(this.bp_6);
            this.Controls.Add(this.bp_2);
            this.Controls.Add(this.bp_3);
            this.Controls.Add(this.maxWeergave);
            this.Controls.Add(this.minWeergave);
            this.Controls.Add(this.bp_1);
            this.Controls.Add(this.scrollerChart);
            this.Controls.Add(this.cartesianChart1);
            this.Controls.Add(this.saveSession);
            this.Controls.Add(this.cancelLive);
            this.Controls.Add(this.requestLive);
            this.Controls.Add(this.bp_4);
            this.Name = "LiveSession";
            this.Size = new System.Drawing.Size(1057, 700);
            this.Load += new System.EventHandler(this.LiveSession_Load);
            this.bp_4.ResumeLayout(false);
            this.bp_4.PerformLayout();
            this.requestLive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.print)).EndInit();
            this.cancelLive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.saveSession.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.bp_1.ResumeLayout(false);
            this.bp_3.ResumeLayout(false);
            this.bp_3.PerformLayout();
            this.bp_2.ResumeLayout(false);
            this.bp_6.ResumeLayout(false);
            this.bp_6.PerformLayout();
            this.bp_5.ResumeLayout(false);
            this.bp_5.PerformLayout();
            this.HoverPanel.ResumeLayout(false);
            this.HoverPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel bp_4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label stdevTotal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label deltaTotal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label maxTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label minTotal;
        private System.Windows.Forms.Label machineIdLabel;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label interval;
        private System.Windows.Forms.Panel requestLive;
        private System.Windows.Forms.PictureBox print;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel cancelLive;
        private System.Windows.Forms.Panel saveSession;
        private System.Windows.Forms.PictureBox pictureBox1;
        private LiveCharts.WinForms.CartesianChart cartesianChart1;

        private LiveCharts.WinForms.CartesianChart scrollerChart;
        private System.Windows.Forms.Panel bp_1;
        private System.Windows.Forms.Button StopSessionButton;
        private System.Windows.Forms.Button startSessionButton;
        private System.Windows.Forms.Button saveSessionButton;
        private System.Windows.Forms.Button discardSessionButton;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.Button undoButton;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox timeWindow;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label recentTemp;
        private System.Windows.Forms.Label minWeergave;
        private System.Windows.Forms.Label maxWeergave;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel bp_3;
        private System.Windows.Forms.Panel bp_2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox memoField;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label avgTotal;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel bp_6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button exportBtn;
        private System.Windows.Forms.ComboBox exportSelection;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel bp_5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label avgZoomed;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label stdevZoomed;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label deltaZoomed;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label maxZoomed;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label minZoomed;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label companyOverlay;
        private System.Windows.Forms.Button saveDiscardBtn;
        private System.Windows.Forms.Label datumLabel;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label serialCode;
        private System.Windows.Forms.Panel HoverPanel;
        private System.Windows.Forms.Label ltottime;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label luntiltime;
        private System.Windows.Forms.Label lfromtime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label timeZoomed;
    }
}
