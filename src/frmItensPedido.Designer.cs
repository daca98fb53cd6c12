namespace CodeBar_wce
{
    partial class frmItensPedido
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLeitura = new System.Windows.Forms.Panel();
            this.txtLeitura = new System.Windows.Forms.TextBox();
            this.pnlItens = new System.Windows.Forms.Panel();
            this.lblEtiqPeso = new System.Windows.Forms.Label();
            this.dtgItens = new DataGridTerminal();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.timer1 = new System.Windows.Forms.Timer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFinalPed = new System.Windows.Forms.Button();
            this.btnLimpaPed = new System.Windows.Forms.Button();
            this.pnlLeitura.SuspendLayout();
            this.pnlItens.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeitura
            // 
            this.pnlLeitura.Controls.Add(this.txtLeitura);
            this.pnlLeitura.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLeitura.Location = new System.Drawing.Point(0, 0);
            this.pnlLeitura.Name = "pnlLeitura";
            this.pnlLeitura.Size = new System.Drawing.Size(638, 23);
            // 
            // txtLeitura
            // 
            this.txtLeitura.AcceptsReturn = true;
            this.txtLeitura.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtLeitura.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLeitura.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.txtLeitura.Location = new System.Drawing.Point(0, 0);
            this.txtLeitura.MaxLength = 100;
            this.txtLeitura.Name = "txtLeitura";
            this.txtLeitura.Size = new System.Drawing.Size(638, 21);
            this.txtLeitura.TabIndex = 0;
            this.txtLeitura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLeitura_KeyDown);
            // 
            // pnlItens
            // 
            this.pnlItens.Controls.Add(this.lblEtiqPeso);
            this.pnlItens.Controls.Add(this.dtgItens);
            this.pnlItens.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlItens.Location = new System.Drawing.Point(0, 23);
            this.pnlItens.Name = "pnlItens";
            this.pnlItens.Size = new System.Drawing.Size(638, 208);
            // 
            // lblEtiqPeso
            // 
            this.lblEtiqPeso.BackColor = System.Drawing.Color.Cyan;
            this.lblEtiqPeso.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lblEtiqPeso.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblEtiqPeso.Location = new System.Drawing.Point(45, 67);
            this.lblEtiqPeso.Name = "lblEtiqPeso";
            this.lblEtiqPeso.Size = new System.Drawing.Size(139, 20);
            this.lblEtiqPeso.Text = "Leia Etiqueta Peso";
            this.lblEtiqPeso.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblEtiqPeso.Visible = false;
            // 
            // dtgItens
            // 
            this.dtgItens.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dtgItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgItens.Location = new System.Drawing.Point(0, 0);
            this.dtgItens.Name = "dtgItens";
            this.dtgItens.PreferredRowHeight = 50;
            this.dtgItens.Size = new System.Drawing.Size(638, 208);
            this.dtgItens.TabIndex = 0;
            this.dtgItens.TableStyles.Add(this.dataGridTableStyle1);
            this.dtgItens.DoubleClick += new System.EventHandler(this.dtgItens_DoubleClick);
            this.dtgItens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtgItens_KeyDown);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.MappingName = "Itens";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnFinalPed);
            this.panel1.Controls.Add(this.btnLimpaPed);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 231);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 46);
            // 
            // btnFinalPed
            // 
            this.btnFinalPed.Location = new System.Drawing.Point(3, 6);
            this.btnFinalPed.Name = "btnFinalPed";
            this.btnFinalPed.Size = new System.Drawing.Size(103, 33);
            this.btnFinalPed.TabIndex = 8;
            this.btnFinalPed.Text = "Fechar Pedido";
            this.btnFinalPed.Click += new System.EventHandler(this.btnFinalPed_Click);
            // 
            // btnLimpaPed
            // 
            this.btnLimpaPed.Location = new System.Drawing.Point(112, 6);
            this.btnLimpaPed.Name = "btnLimpaPed";
            this.btnLimpaPed.Size = new System.Drawing.Size(103, 33);
            this.btnLimpaPed.TabIndex = 7;
            this.btnLimpaPed.Text = "Limpar Pedido";
            this.btnLimpaPed.Click += new System.EventHandler(this.btnLimpaPed_Click);

            // 
            // frmItensPedido
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlItens);
            this.Controls.Add(this.pnlLeitura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmItensPedido";
            this.Text = "CodeBar : Validação de Produtos";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmItensPedido_Load);
            this.Closed += new System.EventHandler(this.frmItensPedido_Closed);
            this.pnlLeitura.ResumeLayout(false);
            this.pnlItens.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLeitura;
        private System.Windows.Forms.Panel pnlItens;
        private System.Windows.Forms.TextBox txtLeitura;
        private System.Windows.Forms.DataGrid dtgItens;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.Label lblEtiqPeso;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnFinalPed;
        private System.Windows.Forms.Button btnLimpaPed;
    }
}
