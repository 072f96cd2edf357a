namespace Config
{
    public partial class FormMain : System.Windows.Forms.Form
    {
		private void InitializeComponentPart6()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            // 
            // bt_pfor3
            // 
            this.bt_pfor3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_pfor3.Location = new System.Drawing.Point(12, 242);
            this.bt_pfor3.Name = "bt_pfor3";
            this.bt_pfor3.Size = new System.Drawing.Size(57, 25);
            this.bt_pfor3.TabIndex = 65;
            this.bt_pfor3.Text = "30%";
            this.bt_pfor3.UseVisualStyleBackColor = true;
            this.bt_pfor3.Click += new System.EventHandler(this.bt_pfor3_Click);
            // 
            // bt_pfor4
            // 
            this.bt_pfor4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_pfor4.Location = new System.Drawing.Point(13, 215);
            this.bt_pfor4.Name = "bt_pfor4";
            this.bt_pfor4.Size = new System.Drawing.Size(57, 25);
            this.bt_pfor4.TabIndex = 64;
            this.bt_pfor4.Text = "40%";
            this.bt_pfor4.UseVisualStyleBackColor = true;
            this.bt_pfor4.Click += new System.EventHandler(this.bt_pfor4_Click);
            // 
            // Pf3
            // 
            this.Pf3.Location = new System.Drawing.Point(152, 245);
            this.Pf3.Name = "Pf3";
            this.Pf3.Size = new System.Drawing.Size(57, 22);
            this.Pf3.TabIndex = 63;
            this.Pf3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pf3.TextChanged += new System.EventHandler(this.Pf10_TextChanged);
            // 
            // Pf4
            // 
            this.Pf4.Location = new System.Drawing.Point(153, 218);
            this.Pf4.Name = "Pf4";
            this.Pf4.Size = new System.Drawing.Size(57, 22);
            this.Pf4.TabIndex = 62;
            this.Pf4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pf4.TextChanged += new System.EventHandler(this.Pf10_TextChanged);
            // 
            // bt_pfor5
            // 
            this.bt_pfor5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_pfor5.Location = new System.Drawing.Point(13, 184);
            this.bt_pfor5.Name = "bt_pfor5";
            this.bt_pfor5.Size = new System.Drawing.Size(57, 25);
            this.bt_pfor5.TabIndex = 61;
            this.bt_pfor5.Text = "50%";
            this.bt_pfor5.UseVisualStyleBackColor = true;
            this.bt_pfor5.Click += new System.EventHandler(this.bt_pfor5_Click);
            // 
            // bt_pfor6
            // 
            this.bt_pfor6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_pfor6.Location = new System.Drawing.Point(12, 155);
            this.bt_pfor6.Name = "bt_pfor6";
            this.bt_pfor6.Size = new System.Drawing.Size(57, 25);
            this.bt_pfor6.TabIndex = 60;
            this.bt_pfor6.Text = "60%";
            this.bt_pfor6.UseVisualStyleBackColor = true;
            this.bt_pfor6.Click += new System.EventHandler(this.bt_pfor6_Click);
            // 
            // Pf5
            // 
            this.Pf5.Location = new System.Drawing.Point(153, 189);
            this.Pf5.Name = "Pf5";
            this.Pf5.Size = new System.Drawing.Size(57, 22);
            this.Pf5.TabIndex = 59;
            this.Pf5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pf5.TextChanged += new System.EventHandler(this.Pf10_TextChanged);
            // 
            // Pf6
            // 
            this.Pf6.Location = new System.Drawing.Point(153, 161);
            this.Pf6.Name = "Pf6";
            this.Pf6.Size = new System.Drawing.Size(57, 22);
            this.Pf6.TabIndex = 58;
            this.Pf6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pf6.TextChanged += new System.EventHandler(this.Pf10_TextChanged);
            // 
            // bt_pfor7
            // 
            this.bt_pfor7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_pfor7.Location = new System.Drawing.Point(11, 128);
            this.bt_pfor7.Name = "bt_pfor7";
            this.bt_pfor7.Size = new System.Drawing.Size(57, 25);
            this.bt_pfor7.TabIndex = 57;
            this.bt_pfor7.Text = "70%";
            this.bt_pfor7.UseVisualStyleBackColor = true;
            this.bt_pfor7.Click += new System.EventHandler(this.bt_pfor7_Click);
            // 
            // bt_pfor8
            // 
            this.bt_pfor8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_pfor8.Location = new System.Drawing.Point(12, 96);
            this.bt_pfor8.Name = "bt_pfor8";
            this.bt_pfor8.Size = new System.Drawing.Size(57, 25);
            this.bt_pfor8.TabIndex = 56;
            this.bt_pfor8.Text = "80%";
            this.bt_pfor8.UseVisualStyleBackColor = true;
            this.bt_pfor8.Click += new System.EventHandler(this.bt_pfor8_Click);
            // 
            // Pf7
            // 
            this.Pf7.Location = new System.Drawing.Point(153, 130);
            this.Pf7.Name = "Pf7";
            this.Pf7.Size = new System.Drawing.Size(57, 22);
            this.Pf7.TabIndex = 55;
            this.Pf7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pf7.TextChanged += new System.EventHandler(this.Pf10_TextChanged);
            // 
            // Pf8
            // 
            this.Pf8.Location = new System.Drawing.Point(153, 98);
            this.Pf8.Name = "Pf8";
            this.Pf8.Size = new System.Drawing.Size(57, 22);
            this.Pf8.TabIndex = 54;
            this.Pf8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pf8.TextChanged += new System.EventHandler(this.Pf10_TextChanged);
            // 
            // kpf_read
            // 
            this.kpf_read.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kpf_read.Location = new System.Drawing.Point(299, 337);
            this.kpf_read.Name = "kpf_read";
            this.kpf_read.Size = new System.Drawing.Size(57, 25);
            this.kpf_read.TabIndex = 53;
            this.kpf_read.Text = "Read";
            this.kpf_read.UseVisualStyleBackColor = true;
            this.kpf_read.Click += new System.EventHandler(this.kpf_read_Click);
            // 
            // kpf_set
            // 
            this.kpf_set.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kpf_set.Enabled = false;
            this.kpf_set.Location = new System.Drawing.Point(212, 337);
            this.kpf_set.Name = "kpf_set";
            this.kpf_set.Size = new System.Drawing.Size(57, 25);
            this.kpf_set.TabIndex = 50;
            this.kpf_set.Text = "Set";
            this.kpf_set.UseVisualStyleBackColor = true;
            this.kpf_set.Click += new System.EventHandler(this.kpf_set_Click);
            // 
            // bt_pfor9
            // 
            this.bt_pfor9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_pfor9.Location = new System.Drawing.Point(13, 65);
            this.bt_pfor9.Name = "bt_pfor9";
            this.bt_pfor9.Size = new System.Drawing.Size(57, 25);
            this.bt_pfor9.TabIndex = 49;
            this.bt_pfor9.Text = "90%";
            this.bt_pfor9.UseVisualStyleBackColor = true;
            this.bt_pfor9.Click += new System.EventHandler(this.bt_pfor9_Click);
            // 
            // bt_pfor10
            // 
            this.bt_pfor10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_pfor10.Location = new System.Drawing.Point(12, 35);
            this.bt_pfor10.Name = "bt_pfor10";
            this.bt_pfor10.Size = new System.Drawing.Size(57, 25);
            this.bt_pfor10.TabIndex = 48;
            this.bt_pfor10.Text = "100%";
            this.bt_pfor10.UseVisualStyleBackColor = true;
            this.bt_pfor10.Click += new System.EventHandler(this.bt_pfor10_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(151, 14);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(36, 14);
            this.label36.TabIndex = 42;
            this.label36.Text = "PF(%)";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Pf9
            // 
            this.Pf9.Location = new System.Drawing.Point(151, 67);
            this.Pf9.Name = "Pf9";
            this.Pf9.Size = new System.Drawing.Size(57, 22);
            this.Pf9.TabIndex = 40;
            this.Pf9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pf9.TextChanged += new System.EventHandler(this.Pf10_TextChanged);
            // 
            // Pf10
            // 
            this.Pf10.Location = new System.Drawing.Point(152, 38);
            this.Pf10.Name = "Pf10";
            this.Pf10.Size = new System.Drawing.Size(57, 22);
            this.Pf10.TabIndex = 38;
            this.Pf10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pf10.TextChanged += new System.EventHandler(this.Pf10_TextChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.Po1);
            this.groupBox9.Controls.Add(this.maxPi);
            this.groupBox9.Controls.Add(this.Po2);
            this.groupBox9.Controls.Add(this.label16);
            this.groupBox9.Controls.Add(this.Po3);
            this.groupBox9.Controls.Add(this.kpi1);
            this.groupBox9.Controls.Add(this.Po4);
            this.groupBox9.Controls.Add(this.kpi2);
            this.groupBox9.Controls.Add(this.Po5);
            this.groupBox9.Controls.Add(this.kpi3);
            this.groupBox9.Controls.Add(this.Po6);
            this.groupBox9.Controls.Add(this.kpi4);
            this.groupBox9.Controls.Add(this.Po7);
            this.groupBox9.Controls.Add(this.kpi5);
            this.groupBox9.Controls.Add(this.Po8);
            this.groupBox9.Controls.Add(this.kpi6);
            this.groupBox9.Controls.Add(this.label135);
            this.groupBox9.Controls.Add(this.kpi7);
            this.groupBox9.Controls.Add(this.Po9);
            this.groupBox9.Controls.Add(this.Po10);
            this.groupBox9.Controls.Add(this.kpi8);
            this.groupBox9.Controls.Add(this.kpi9);
            this.groupBox9.Controls.Add(this.kpi10);
            this.groupBox9.Controls.Add(this.textBox24);
            this.groupBox9.Controls.Add(this.textBox25);
            this.groupBox9.Controls.Add(this.textBox26);
            this.groupBox9.Controls.Add(this.textBox27);
            this.groupBox9.Controls.Add(this.textBox28);
            this.groupBox9.Controls.Add(this.textBox29);
            this.groupBox9.Controls.Add(this.textBox30);
            this.groupBox9.Controls.Add(this.textBox31);
            this.groupBox9.Controls.Add(this.textBox32);
            this.groupBox9.Controls.Add(this.textBox33);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.label8);
            this.groupBox9.Controls.Add(this.bt_por1);
            this.groupBox9.Controls.Add(this.bt_por2);
            this.groupBox9.Controls.Add(this.Pi1);
            this.groupBox9.Controls.Add(this.Pi2);
            this.groupBox9.Controls.Add(this.bt_por3);
            this.groupBox9.Controls.Add(this.bt_por4);
            this.groupBox9.Controls.Add(this.Pi3);
            this.groupBox9.Controls.Add(this.Pi4);
            this.groupBox9.Controls.Add(this.bt_por5);
            this.groupBox9.Controls.Add(this.bt_por6);
            this.groupBox9.Controls.Add(this.Pi5);
            this.groupBox9.Controls.Add(this.Pi6);
            this.groupBox9.Controls.Add(this.bt_por7);
            this.groupBox9.Controls.Add(this.bt_por8);
            this.groupBox9.Controls.Add(this.Pi7);
            this.groupBox9.Controls.Add(this.Pi8);
            this.groupBox9.Controls.Add(this.kpi_read);
            this.groupBox9.Controls.Add(this.kpi_set);
            this.groupBox9.Controls.Add(this.bt_por9);
            this.groupBox9.Controls.Add(this.bt_por10);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Controls.Add(this.Pi9);
            this.groupBox9.Controls.Add(this.Pi10);
            this.groupBox9.Location = new System.Drawing.Point(408, 3);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(374, 398);
            this.groupBox9.TabIndex = 28;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Input Power Meter";
            // 
            // Po1
            // 
            this.Po1.Location = new System.Drawing.Point(79, 302);
            this.Po1.Name = "Po1";
            this.Po1.ReadOnly = true;
            this.Po1.Size = new System.Drawing.Size(57, 22);
            this.Po1.TabIndex = 78;
            this.Po1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po1.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // maxPi
            // 
            this.maxPi.Location = new System.Drawing.Point(128, 339);
            this.maxPi.Name = "maxPi";
            this.maxPi.Size = new System.Drawing.Size(57, 22);
            this.maxPi.TabIndex = 97;
            this.maxPi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Po2
            // 
            this.Po2.Location = new System.Drawing.Point(79, 271);
            this.Po2.Name = "Po2";
            this.Po2.ReadOnly = true;
            this.Po2.Size = new System.Drawing.Size(57, 22);
            this.Po2.TabIndex = 77;
            this.Po2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po2.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(22, 343);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(98, 14);
            this.label16.TabIndex = 96;
            this.label16.Text = "Max input power";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Po3
            // 
            this.Po3.Location = new System.Drawing.Point(78, 245);
            this.Po3.Name = "Po3";
            this.Po3.ReadOnly = true;
            this.Po3.Size = new System.Drawing.Size(57, 22);
            this.Po3.TabIndex = 76;
            this.Po3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po3.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // kpi1
            // 
            this.kpi1.Location = new System.Drawing.Point(305, 303);
            this.kpi1.Name = "kpi1";
            this.kpi1.ReadOnly = true;
            this.kpi1.Size = new System.Drawing.Size(57, 22);
            this.kpi1.TabIndex = 95;
            this.kpi1.Text = "10";
            this.kpi1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Po4
            // 
            this.Po4.Location = new System.Drawing.Point(79, 218);
            this.Po4.Name = "Po4";
            this.Po4.ReadOnly = true;
            this.Po4.Size = new System.Drawing.Size(57, 22);
            this.Po4.TabIndex = 75;
            this.Po4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po4.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // kpi2
            // 
            this.kpi2.Location = new System.Drawing.Point(305, 272);
            this.kpi2.Name = "kpi2";
            this.kpi2.ReadOnly = true;
            this.kpi2.Size = new System.Drawing.Size(57, 22);
            this.kpi2.TabIndex = 94;
            this.kpi2.Text = "20";
            this.kpi2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Po5
            // 
            this.Po5.Location = new System.Drawing.Point(79, 189);
            this.Po5.Name = "Po5";
            this.Po5.ReadOnly = true;
            this.Po5.Size = new System.Drawing.Size(57, 22);
            this.Po5.TabIndex = 74;
            this.Po5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po5.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // kpi3
            // 
            this.kpi3.Location = new System.Drawing.Point(304, 246);
            this.kpi3.Name = "kpi3";
            this.kpi3.ReadOnly = true;
            this.kpi3.Size = new System.Drawing.Size(57, 22);
            this.kpi3.TabIndex = 93;
            this.kpi3.Text = "30";
            this.kpi3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Po6
            // 
            this.Po6.Location = new System.Drawing.Point(79, 161);
            this.Po6.Name = "Po6";
            this.Po6.ReadOnly = true;
            this.Po6.Size = new System.Drawing.Size(57, 22);
            this.Po6.TabIndex = 73;
            this.Po6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po6.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // kpi4
            // 
            this.kpi4.Location = new System.Drawing.Point(305, 219);
            this.kpi4.Name = "kpi4";
            this.kpi4.ReadOnly = true;
            this.kpi4.Size = new System.Drawing.Size(57, 22);
            this.kpi4.TabIndex = 92;
            this.kpi4.Text = "40";
            this.kpi4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Po7
            // 
            this.Po7.Location = new System.Drawing.Point(79, 130);
            this.Po7.Name = "Po7";
            this.Po7.ReadOnly = true;
            this.Po7.Size = new System.Drawing.Size(57, 22);
            this.Po7.TabIndex = 72;
            this.Po7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po7.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // kpi5
            // 
            this.kpi5.Location = new System.Drawing.Point(305, 190);
            this.kpi5.Name = "kpi5";
            this.kpi5.ReadOnly = true;
            this.kpi5.Size = new System.Drawing.Size(57, 22);
            this.kpi5.TabIndex = 91;
            this.kpi5.Text = "50";
            this.kpi5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Po8
            // 
            this.Po8.Location = new System.Drawing.Point(79, 98);
            this.Po8.Name = "Po8";
            this.Po8.ReadOnly = true;
            this.Po8.Size = new System.Drawing.Size(57, 22);
            this.Po8.TabIndex = 71;
            this.Po8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po8.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // kpi6
            // 
            this.kpi6.Location = new System.Drawing.Point(305, 162);
            this.kpi6.Name = "kpi6";
            this.kpi6.ReadOnly = true;
            this.kpi6.Size = new System.Drawing.Size(57, 22);
            this.kpi6.TabIndex = 90;
            this.kpi6.Text = "60";
            this.kpi6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(77, 14);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(37, 14);
            this.label135.TabIndex = 70;
            this.label135.Text = "Po(w)";
            this.label135.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // kpi7
            // 
            this.kpi7.Location = new System.Drawing.Point(305, 131);
            this.kpi7.Name = "kpi7";
            this.kpi7.ReadOnly = true;
            this.kpi7.Size = new System.Drawing.Size(57, 22);
            this.kpi7.TabIndex = 89;
            this.kpi7.Text = "70";
            this.kpi7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Po9
            // 
            this.Po9.Location = new System.Drawing.Point(77, 67);
            this.Po9.Name = "Po9";
            this.Po9.ReadOnly = true;
            this.Po9.Size = new System.Drawing.Size(57, 22);
            this.Po9.TabIndex = 69;
            this.Po9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po9.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // Po10
            // 
            this.Po10.Location = new System.Drawing.Point(78, 38);
            this.Po10.Name = "Po10";
            this.Po10.ReadOnly = true;
            this.Po10.Size = new System.Drawing.Size(57, 22);
            this.Po10.TabIndex = 68;
            this.Po10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Po10.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // kpi8
            // 
            this.kpi8.Location = new System.Drawing.Point(305, 99);
            this.kpi8.Name = "kpi8";
            this.kpi8.ReadOnly = true;
            this.kpi8.Size = new System.Drawing.Size(57, 22);
            this.kpi8.TabIndex = 88;
            this.kpi8.Text = "80";
            this.kpi8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // kpi9
            // 
            this.kpi9.Location = new System.Drawing.Point(303, 68);
            this.kpi9.Name = "kpi9";
            this.kpi9.ReadOnly = true;
            this.kpi9.Size = new System.Drawing.Size(57, 22);
            this.kpi9.TabIndex = 87;
            this.kpi9.Text = "90";
            this.kpi9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // kpi10
            // 
            this.kpi10.Location = new System.Drawing.Point(304, 39);
            this.kpi10.Name = "kpi10";
            this.kpi10.ReadOnly = true;
            this.kpi10.Size = new System.Drawing.Size(57, 22);
            this.kpi10.TabIndex = 86;
            this.kpi10.Text = "100";
            this.kpi10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox24
            // 
            this.textBox24.Location = new System.Drawing.Point(231, 302);
            this.textBox24.Name = "textBox24";
            this.textBox24.ReadOnly = true;
            this.textBox24.Size = new System.Drawing.Size(57, 22);
            this.textBox24.TabIndex = 84;
            this.textBox24.Text = "10";
            this.textBox24.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox25
            // 
            this.textBox25.Location = new System.Drawing.Point(231, 271);
            this.textBox25.Name = "textBox25";
            this.textBox25.ReadOnly = true;
            this.textBox25.Size = new System.Drawing.Size(57, 22);
            this.textBox25.TabIndex = 83;
            this.textBox25.Text = "20";
            this.textBox25.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox26
            // 
            this.textBox26.Location = new System.Drawing.Point(230, 245);
            this.textBox26.Name = "textBox26";
            this.textBox26.ReadOnly = true;
            this.textBox26.Size = new System.Drawing.Size(57, 22);
            this.textBox26.TabIndex = 82;
            this.textBox26.Text = "30";
            this.textBox26.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox27
            // 
            this.textBox27.Location = new System.Drawing.Point(231, 218);
            this.textBox27.Name = "textBox27";
            this.textBox27.ReadOnly = true;
            this.textBox27.Size = new System.Drawing.Size(57, 22);
            this.textBox27.TabIndex = 81;
            this.textBox27.Text = "40";
            this.textBox27.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox28
            // 
            this.textBox28.Location = new System.Drawing.Point(231, 189);
            this.textBox28.Name = "textBox28";
            this.textBox28.ReadOnly = true;
            this.textBox28.Size = new System.Drawing.Size(57, 22);
            this.textBox28.TabIndex = 80;
            this.textBox28.Text = "50";
            this.textBox28.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox29
            // 
            this.textBox29.Location = new System.Drawing.Point(231, 161);
            this.textBox29.Name = "textBox29";
            this.textBox29.ReadOnly = true;
            this.textBox29.Size = new System.Drawing.Size(57, 22);
            this.textBox29.TabIndex = 79;
            this.textBox29.Text = "60";
            this.textBox29.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox30
            // 
            this.textBox30.Location = new System.Drawing.Point(231, 130);
            this.textBox30.Name = "textBox30";
            this.textBox30.ReadOnly = true;
            this.textBox30.Size = new System.Drawing.Size(57, 22);
            this.textBox30.TabIndex = 78;
            this.textBox30.Text = "70";
            this.textBox30.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox31
            // 
            this.textBox31.Location = new System.Drawing.Point(231, 98);
            this.textBox31.Name = "textBox31";
            this.textBox31.ReadOnly = true;
            this.textBox31.Size = new System.Drawing.Size(57, 22);
            this.textBox31.TabIndex = 77;
            this.textBox31.Text = "80";
            this.textBox31.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox32
            // 
            this.textBox32.Location = new System.Drawing.Point(229, 67);
            this.textBox32.Name = "textBox32";
            this.textBox32.ReadOnly = true;
            this.textBox32.Size = new System.Drawing.Size(57, 22);
            this.textBox32.TabIndex = 76;
            this.textBox32.Text = "90";
            this.textBox32.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox33
            // 
            this.textBox33.Location = new System.Drawing.Point(230, 38);
            this.textBox33.Name = "textBox33";
            this.textBox33.ReadOnly = true;
            this.textBox33.Size = new System.Drawing.Size(57, 22);
            this.textBox33.TabIndex = 75;
            this.textBox33.Text = "100";
            this.textBox33.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(302, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 74;
            this.label5.Text = "Kpi";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(237, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 14);
            this.label8.TabIndex = 73;
            this.label8.Text = "Pir(%)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bt_por1
            // 
            this.bt_por1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por1.Location = new System.Drawing.Point(13, 300);
            this.bt_por1.Name = "bt_por1";
            this.bt_por1.Size = new System.Drawing.Size(57, 25);
            this.bt_por1.TabIndex = 69;
            this.bt_por1.Text = "10%";
            this.bt_por1.UseVisualStyleBackColor = true;
            this.bt_por1.Click += new System.EventHandler(this.bt_por1_Click);
            // 
            // bt_por2
            // 
            this.bt_por2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por2.Location = new System.Drawing.Point(13, 269);
            this.bt_por2.Name = "bt_por2";
            this.bt_por2.Size = new System.Drawing.Size(57, 25);
            this.bt_por2.TabIndex = 68;
            this.bt_por2.Text = "20%";
            this.bt_por2.UseVisualStyleBackColor = true;
            this.bt_por2.Click += new System.EventHandler(this.bt_por2_Click);
            // 
            // Pi1
            // 
            this.Pi1.Location = new System.Drawing.Point(153, 302);
            this.Pi1.Name = "Pi1";
            this.Pi1.Size = new System.Drawing.Size(57, 22);
            this.Pi1.TabIndex = 67;
            this.Pi1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi1.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // Pi2
            // 
            this.Pi2.Location = new System.Drawing.Point(153, 271);
            this.Pi2.Name = "Pi2";
            this.Pi2.Size = new System.Drawing.Size(57, 22);
            this.Pi2.TabIndex = 66;
            this.Pi2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi2.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // bt_por3
            // 
            this.bt_por3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por3.Location = new System.Drawing.Point(12, 242);
            this.bt_por3.Name = "bt_por3";
            this.bt_por3.Size = new System.Drawing.Size(57, 25);
            this.bt_por3.TabIndex = 65;
            this.bt_por3.Text = "30%";
            this.bt_por3.UseVisualStyleBackColor = true;
            this.bt_por3.Click += new System.EventHandler(this.bt_por3_Click);
            // 
            // bt_por4
            // 
            this.bt_por4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por4.Location = new System.Drawing.Point(13, 215);
            this.bt_por4.Name = "bt_por4";
            this.bt_por4.Size = new System.Drawing.Size(57, 25);
            this.bt_por4.TabIndex = 64;
            this.bt_por4.Text = "40%";
            this.bt_por4.UseVisualStyleBackColor = true;
            this.bt_por4.Click += new System.EventHandler(this.bt_por4_Click);
            // 
            // Pi3
            // 
            this.Pi3.Location = new System.Drawing.Point(152, 245);
            this.Pi3.Name = "Pi3";
            this.Pi3.Size = new System.Drawing.Size(57, 22);
            this.Pi3.TabIndex = 63;
            this.Pi3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi3.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // Pi4
            // 
            this.Pi4.Location = new System.Drawing.Point(153, 218);
            this.Pi4.Name = "Pi4";
            this.Pi4.Size = new System.Drawing.Size(57, 22);
            this.Pi4.TabIndex = 62;
            this.Pi4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi4.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // bt_por5
            // 
            this.bt_por5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por5.Location = new System.Drawing.Point(13, 184);
            this.bt_por5.Name = "bt_por5";
            this.bt_por5.Size = new System.Drawing.Size(57, 25);
            this.bt_por5.TabIndex = 61;
            this.bt_por5.Text = "50%";
            this.bt_por5.UseVisualStyleBackColor = true;
            this.bt_por5.Click += new System.EventHandler(this.bt_por5_Click);
            // 
            // bt_por6
            // 
            this.bt_por6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por6.Location = new System.Drawing.Point(12, 155);
            this.bt_por6.Name = "bt_por6";
            this.bt_por6.Size = new System.Drawing.Size(57, 25);
            this.bt_por6.TabIndex = 60;
            this.bt_por6.Text = "60%";
            this.bt_por6.UseVisualStyleBackColor = true;
            this.bt_por6.Click += new System.EventHandler(this.bt_por6_Click);
            // 
            // Pi5
            // 
            this.Pi5.Location = new System.Drawing.Point(153, 189);
            this.Pi5.Name = "Pi5";
            this.Pi5.Size = new System.Drawing.Size(57, 22);
            this.Pi5.TabIndex = 59;
            this.Pi5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi5.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // Pi6
            // 
            this.Pi6.Location = new System.Drawing.Point(153, 161);
            this.Pi6.Name = "Pi6";
            this.Pi6.Size = new System.Drawing.Size(57, 22);
            this.Pi6.TabIndex = 58;
            this.Pi6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi6.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // bt_por7
            // 
            this.bt_por7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por7.Location = new System.Drawing.Point(11, 128);
            this.bt_por7.Name = "bt_por7";
            this.bt_por7.Size = new System.Drawing.Size(57, 25);
            this.bt_por7.TabIndex = 57;
            this.bt_por7.Text = "70%";
            this.bt_por7.UseVisualStyleBackColor = true;
            this.bt_por7.Click += new System.EventHandler(this.bt_por7_Click);
            // 
            // bt_por8
            // 
            this.bt_por8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por8.Location = new System.Drawing.Point(12, 96);
            this.bt_por8.Name = "bt_por8";
            this.bt_por8.Size = new System.Drawing.Size(57, 25);
            this.bt_por8.TabIndex = 56;
            this.bt_por8.Text = "80%";
            this.bt_por8.UseVisualStyleBackColor = true;
            this.bt_por8.Click += new System.EventHandler(this.bt_por8_Click);
            // 
            // Pi7
            // 
            this.Pi7.Location = new System.Drawing.Point(153, 130);
            this.Pi7.Name = "Pi7";
            this.Pi7.Size = new System.Drawing.Size(57, 22);
            this.Pi7.TabIndex = 55;
            this.Pi7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi7.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // Pi8
            // 
            this.Pi8.Location = new System.Drawing.Point(153, 98);
            this.Pi8.Name = "Pi8";
            this.Pi8.Size = new System.Drawing.Size(57, 22);
            this.Pi8.TabIndex = 54;
            this.Pi8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi8.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // kpi_read
            // 
            this.kpi_read.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kpi_read.Location = new System.Drawing.Point(299, 337);
            this.kpi_read.Name = "kpi_read";
            this.kpi_read.Size = new System.Drawing.Size(57, 25);
            this.kpi_read.TabIndex = 53;
            this.kpi_read.Text = "Read";
            this.kpi_read.UseVisualStyleBackColor = true;
            this.kpi_read.Click += new System.EventHandler(this.kpi_read_Click);
            // 
            // kpi_set
            // 
            this.kpi_set.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kpi_set.Enabled = false;
            this.kpi_set.Location = new System.Drawing.Point(212, 337);
            this.kpi_set.Name = "kpi_set";
            this.kpi_set.Size = new System.Drawing.Size(57, 25);
            this.kpi_set.TabIndex = 50;
            this.kpi_set.Text = "Set";
            this.kpi_set.UseVisualStyleBackColor = true;
            this.kpi_set.Click += new System.EventHandler(this.kpi_set_Click);
            // 
            // bt_por9
            // 
            this.bt_por9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por9.Location = new System.Drawing.Point(13, 65);
            this.bt_por9.Name = "bt_por9";
            this.bt_por9.Size = new System.Drawing.Size(57, 25);
            this.bt_por9.TabIndex = 49;
            this.bt_por9.Text = "90%";
            this.bt_por9.UseVisualStyleBackColor = true;
            this.bt_por9.Click += new System.EventHandler(this.bt_por9_Click);
            // 
            // bt_por10
            // 
            this.bt_por10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_por10.Location = new System.Drawing.Point(12, 35);
            this.bt_por10.Name = "bt_por10";
            this.bt_por10.Size = new System.Drawing.Size(57, 25);
            this.bt_por10.TabIndex = 48;
            this.bt_por10.Text = "100%";
            this.bt_por10.UseVisualStyleBackColor = true;
            this.bt_por10.Click += new System.EventHandler(this.bt_por10_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(151, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(34, 14);
            this.label11.TabIndex = 42;
            this.label11.Text = "Pi(w)";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Pi9
            // 
            this.Pi9.Location = new System.Drawing.Point(151, 67);
            this.Pi9.Name = "Pi9";
            this.Pi9.Size = new System.Drawing.Size(57, 22);
            this.Pi9.TabIndex = 40;
            this.Pi9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi9.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // Pi10
            // 
            this.Pi10.Location = new System.Drawing.Point(152, 38);
            this.Pi10.Name = "Pi10";
            this.Pi10.Size = new System.Drawing.Size(57, 22);
            this.Pi10.TabIndex = 38;
            this.Pi10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Pi10.TextChanged += new System.EventHandler(this.Pi10_TextChanged);
            // 
            // tp_update
            // 
            this.tp_update.BackColor = System.Drawing.Color.Gainsboro;
            this.tp_update.Controls.Add(this.nSwVer);
            this.tp_update.Controls.Add(this.label127);
            this.tp_update.Controls.Add(this.nHwVer);
            this.tp_update.Controls.Add(this.label126);
            this.tp_update.Controls.Add(this.dgv_update);
            this.tp_update.Controls.Add(this.bt_update);
            this.tp_update.Controls.Add(this.newSw);
            this.tp_update.Controls.Add(this.button2);
            this.tp_update.Location = new System.Drawing.Point(4, 23);
            this.tp_update.Name = "tp_update";
            this.tp_update.Size = new System.Drawing.Size(807, 400);
            this.tp_update.TabIndex = 12;
            this.tp_update.Text = "Update";
            // 
            // nSwVer
            // 
            this.nSwVer.Location = new System.Drawing.Point(563, 10);
            this.nSwVer.Name = "nSwVer";
            this.nSwVer.Size = new System.Drawing.Size(51, 22);
            this.nSwVer.TabIndex = 31;
            this.nSwVer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(519, 14);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(39, 14);
            this.label127.TabIndex = 30;
            this.label127.Text = "SW ID";
            // 
            // nHwVer
            // 
            this.nHwVer.Location = new System.Drawing.Point(432, 11);
            this.nHwVer.Name = "nHwVer";
            this.nHwVer.Size = new System.Drawing.Size(51, 22);
            this.nHwVer.TabIndex = 29;
            this.nHwVer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(385, 15);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(41, 14);
            this.label126.TabIndex = 28;
            this.label126.Text = "HW ID";
            // 
            // dgv_update
            // 
            this.dgv_update.AllowUserToOrderColumns = true;
            this.dgv_update.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_update.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DevAddr,
            this.HwId,
            this.SwId,
            this.NewSWVer});
            this.dgv_update.Location = new System.Drawing.Point(9, 40);
            this.dgv_update.Name = "dgv_update";
            this.dgv_update.RowTemplate.Height = 23;
            this.dgv_update.Size = new System.Drawing.Size(756, 352);
            this.dgv_update.TabIndex = 27;
            // 
            // DevAddr
            // 
            this.DevAddr.HeaderText = "Device Address";
            this.DevAddr.Name = "DevAddr";
            this.DevAddr.Width = 120;
            // 
            // HwId
            // 
            this.HwId.HeaderText = "HW ID";
            this.HwId.Name = "HwId";
            // 
            // SwId
            // 
            this.SwId.HeaderText = "SW ID";
            this.SwId.Name = "SwId";
            // 
            // NewSWVer
            // 
            this.NewSWVer.HeaderText = "Update Status";
            this.NewSWVer.Name = "NewSWVer";
            this.NewSWVer.Width = 300;
            // 
            // bt_update
            // 
            this.bt_update.Location = new System.Drawing.Point(638, 10);
            this.bt_update.Name = "bt_update";
            this.bt_update.Size = new System.Drawing.Size(101, 22);
            this.bt_update.TabIndex = 26;
            this.bt_update.Text = "Start";
            this.bt_update.UseVisualStyleBackColor = true;
            this.bt_update.Click += new System.EventHandler(this.bt_updateClick);
            // 
            // newSw
            // 
            this.newSw.Location = new System.Drawing.Point(116, 12);
            this.newSw.Name = "newSw";
            this.newSw.Size = new System.Drawing.Size(240, 22);
            this.newSw.TabIndex = 25;
            this.newSw.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(9, 11);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(101, 22);
            this.button2.TabIndex = 1;
            this.button2.Text = "new Software";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // openNewSw
            // 
            this.openNewSw.FileName = "openNewSw";
            // 
            // timer5
            // 
            this.timer5.Enabled = true;
            this.timer5.Interval = 200;
            this.timer5.Tick += new System.EventHandler(this.timer5_Tick);
            // 
            // timer6
            // 
            this.timer6.Interval = 200;
            this.timer6.Tick += new System.EventHandler(this.timer6_Tick);
            // 
            // timer8
            // 
            this.timer8.Interval = 160;
            this.timer8.Tick += new System.EventHandler(this.timer8_Tick);
            // 
            // bt_lang
            // 
            this.bt_lang.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_lang.Location = new System.Drawing.Point(335, 10);
            this.bt_lang.Name = "bt_lang";
            this.bt_lang.Size = new System.Drawing.Size(80, 22);
            this.bt_lang.TabIndex = 35;
            this.bt_lang.Text = "中文";
            this.bt_lang.UseVisualStyleBackColor = true;
            this.bt_lang.Click += new System.EventHandler(this.bt_lang_Click);
            // 
            // timer3
            // 
            this.timer3.Interval = 1000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // bt_scanport
            // 
            this.bt_scanport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_scanport.Location = new System.Drawing.Point(451, 10);
            this.bt_scanport.Name = "bt_scanport";
            this.bt_scanport.Size = new System.Drawing.Size(92, 22);
            this.bt_scanport.TabIndex = 36;
            this.bt_scanport.Text = "Scan Port";
            this.bt_scanport.UseVisualStyleBackColor = true;
            this.bt_scanport.Click += new System.EventHandler(this.bt_scanport_Click);
            // 
            // timer4
            // 
            this.timer4.Interval = 1100;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // pictureBox_logo
            // 
            this.pictureBox_logo.ErrorImage = null;
            this.pictureBox_logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_logo.Image")));
            this.pictureBox_logo.InitialImage = null;
            this.pictureBox_logo.Location = new System.Drawing.Point(89, 2);
            this.pictureBox_logo.Name = "pictureBox_logo";
            this.pictureBox_logo.Size = new System.Drawing.Size(200, 36);
            this.pictureBox_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_logo.TabIndex = 34;
            this.pictureBox_logo.TabStop = false;
            this.pictureBox_logo.Click += new System.EventHandler(this.pictureBox_logo_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(210, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 18);
            this.label1.TabIndex = 21;
            this.label1.Text = "Ω";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // jiao_rsd
            // 
            this.jiao_rsd.Location = new System.Drawing.Point(132, 78);
            this.jiao_rsd.Name = "jiao_rsd";
            this.jiao_rsd.Size = new System.Drawing.Size(73, 22);
            this.jiao_rsd.TabIndex = 20;
            this.jiao_rsd.Text = "22000";
            this.jiao_rsd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lb_rsd
            // 
            this.lb_rsd.Location = new System.Drawing.Point(10, 80);
            this.lb_rsd.Name = "lb_rsd";
            this.lb_rsd.Size = new System.Drawing.Size(120, 18);
            this.lb_rsd.TabIndex = 19;
            this.lb_rsd.Text = "Rsd";
            this.lb_rsd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label43
            // 
            this.label43.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label43.Location = new System.Drawing.Point(206, 80);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(30, 18);
            this.label43.TabIndex = 21;
            this.label43.Text = "Ω";
            // 
            // jiao_rsl
            // 
            this.jiao_rsl.Location = new System.Drawing.Point(132, 78);
            this.jiao_rsl.Name = "jiao_rsl";
            this.jiao_rsl.Size = new System.Drawing.Size(73, 22);
            this.jiao_rsl.TabIndex = 20;
            this.jiao_rsl.Text = "22000";
            this.jiao_rsl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label46
            // 
            this.label46.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label46.Location = new System.Drawing.Point(10, 80);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(120, 18);
            this.label46.TabIndex = 19;
            this.label46.Text = "Rsl";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1236, 722);
            this.Controls.Add(this.bt_scanport);
            this.Controls.Add(this.bt_lang);
            this.Controls.Add(this.pictureBox_logo);
            this.Controls.Add(this.label107);
            this.Controls.Add(this.chart_power);
            this.Controls.Add(this.groupBox_current_settings);
            this.Controls.Add(this.groupBox12);
            this.Controls.Add(this.button_connect);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.comboBox1);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "xxx";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.groupBox_current_settings.ResumeLayout(false);
            this.groupBox_current_settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRioh1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxIo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRio1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_power)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.tp_adjxxx.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox_jiaozheng_settings.ResumeLayout(false);
            this.groupBox_jiaozheng_settings.PerformLayout();
            this.tp_adjCurrent.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_adji_ratio)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fadetime)).EndInit();
            this.groupBox15.ResumeLayout(false);
            this.tp_system.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.tp_adjVolt.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tp_otp.ResumeLayout(false);
            this.tp_otp.PerformLayout();
            this.gbotpSet.ResumeLayout(false);
            this.gbotpSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_otpd)).EndInit();
            this.gbotpInfo.ResumeLayout(false);
            this.gbotpInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_otpl)).EndInit();
            this.gbntcInfo.ResumeLayout(false);
            this.gbntcInfo.PerformLayout();
            this.gbntcSet.ResumeLayout(false);
            this.gbntcSet.PerformLayout();
            this.tp_lac.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart_lac)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bcr14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bct1)).EndInit();
            this.tp_timing.ResumeLayout(false);
            this.tp_timing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_timing)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t7_ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t6_ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t5_ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t4_ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t3_ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t2_ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.t1_ratio)).EndInit();
            this.tp_dimming.ResumeLayout(false);
            this.tp_dimming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_dim)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tp_NB.ResumeLayout(false);
            this.tp_NB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_NB)).EndInit();
            this.groupBox_read_param.ResumeLayout(false);
            this.groupBox_read_param.PerformLayout();
            this.tp_dali.ResumeLayout(false);
            this.tp_dali.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart_dali)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tp_ntc.ResumeLayout(false);
            this.tp_ntc.PerformLayout();
            this.tp_adjPower.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tp_update.ResumeLayout(false);
            this.tp_update.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_update)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        private System.Windows.Forms.Button bt_pfor3;
        private System.Windows.Forms.Button bt_pfor4;
        private System.Windows.Forms.TextBox Pf3;
        private System.Windows.Forms.TextBox Pf4;
        private System.Windows.Forms.Button bt_pfor5;
        private System.Windows.Forms.Button bt_pfor6;
        private System.Windows.Forms.TextBox Pf5;
        private System.Windows.Forms.TextBox Pf6;
        private System.Windows.Forms.Button bt_pfor7;
        private System.Windows.Forms.Button bt_pfor8;
        private System.Windows.Forms.TextBox Pf7;
        private System.Windows.Forms.TextBox Pf8;
        private System.Windows.Forms.Button kpf_read;
        private System.Windows.Forms.Button kpf_set;
        private System.Windows.Forms.Button bt_pfor9;
        private System.Windows.Forms.Button bt_pfor10;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox Pf9;
        private System.Windows.Forms.TextBox Pf10;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label45;
        public System.Windows.Forms.GroupBox groupBox9;
        public System.Windows.Forms.TextBox Po1;
        public System.Windows.Forms.TextBox maxPi;
        public System.Windows.Forms.TextBox Po2;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.TextBox Po3;
        public System.Windows.Forms.TextBox kpi1;
        public System.Windows.Forms.TextBox Po4;
        public System.Windows.Forms.TextBox kpi2;
        public System.Windows.Forms.TextBox Po5;
        public System.Windows.Forms.TextBox kpi3;
        public System.Windows.Forms.TextBox Po6;
        public System.Windows.Forms.TextBox kpi4;
        public System.Windows.Forms.TextBox Po7;
        public System.Windows.Forms.TextBox kpi5;
        public System.Windows.Forms.TextBox Po8;
        public System.Windows.Forms.TextBox kpi6;
        private System.Windows.Forms.Label label135;
        public System.Windows.Forms.TextBox kpi7;
        public System.Windows.Forms.TextBox Po9;
        public System.Windows.Forms.TextBox Po10;
        public System.Windows.Forms.TextBox kpi8;
        public System.Windows.Forms.TextBox kpi9;
        public System.Windows.Forms.TextBox kpi10;
        public System.Windows.Forms.TextBox textBox24;
        public System.Windows.Forms.TextBox textBox25;
        public System.Windows.Forms.TextBox textBox26;
        public System.Windows.Forms.TextBox textBox27;
        public System.Windows.Forms.TextBox textBox28;
        public System.Windows.Forms.TextBox textBox29;
        public System.Windows.Forms.TextBox textBox30;
        public System.Windows.Forms.TextBox textBox31;
        public System.Windows.Forms.TextBox textBox32;
        public System.Windows.Forms.TextBox textBox33;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button bt_por1;
        private System.Windows.Forms.Button bt_por2;
        private System.Windows.Forms.TextBox Pi1;
        private System.Windows.Forms.TextBox Pi2;
        private System.Windows.Forms.Button bt_por3;
        private System.Windows.Forms.Button bt_por4;
        private System.Windows.Forms.TextBox Pi3;
        private System.Windows.Forms.TextBox Pi4;
        private System.Windows.Forms.Button bt_por5;
        private System.Windows.Forms.Button bt_por6;
        private System.Windows.Forms.TextBox Pi5;
        private System.Windows.Forms.TextBox Pi6;
        private System.Windows.Forms.Button bt_por7;
        private System.Windows.Forms.Button bt_por8;
        private System.Windows.Forms.TextBox Pi7;
        private System.Windows.Forms.TextBox Pi8;
        private System.Windows.Forms.Button kpi_read;
        private System.Windows.Forms.Button kpi_set;
        private System.Windows.Forms.Button bt_por9;
        private System.Windows.Forms.Button bt_por10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox Pi9;
        private System.Windows.Forms.TextBox Pi10;
        private System.Windows.Forms.TabPage tp_update;
        public System.Windows.Forms.TextBox nSwVer;
        private System.Windows.Forms.Label label127;
        public System.Windows.Forms.TextBox nHwVer;
        private System.Windows.Forms.Label label126;
        public System.Windows.Forms.DataGridView dgv_update;
        public System.Windows.Forms.Button bt_update;
        public System.Windows.Forms.TextBox newSw;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.OpenFileDialog openNewSw;
        private System.Windows.Forms.DataGridViewTextBoxColumn DevAddr;
        private System.Windows.Forms.DataGridViewTextBoxColumn HwId;
        private System.Windows.Forms.DataGridViewTextBoxColumn SwId;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewSWVer;
        public System.Windows.Forms.Timer timer5;
        public System.Windows.Forms.Timer timer6;
        public System.Windows.Forms.Timer timer8;
        public System.Windows.Forms.PictureBox pictureBox_logo;
        public System.Windows.Forms.Button bt_lang;
        public System.Windows.Forms.Timer timer3;
        public System.Windows.Forms.Button bt_scanport;
        public System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox jiao_rsd;
        private System.Windows.Forms.Label lb_rsd;
        private System.Windows.Forms.Label label43;
        public System.Windows.Forms.TextBox jiao_rsl;
        private System.Windows.Forms.Label label46;


    }
}
