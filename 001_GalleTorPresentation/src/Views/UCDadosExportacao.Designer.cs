namespace GalleTor.Presentation.Views
{
    partial class UCDadosExportacao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAvancar = new System.Windows.Forms.Button();
            this.lblSistema = new System.Windows.Forms.Label();
            this.cbSistema = new System.Windows.Forms.ComboBox();
            this.listaModulos = new System.Windows.Forms.ListBox();
            this.lblSelecionados = new System.Windows.Forms.Label();
            this.cbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.ttDadosExportacao = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxUnificarCadastros = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnAvancar
            // 
            this.btnAvancar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAvancar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAvancar.Enabled = false;
            this.btnAvancar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnAvancar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAvancar.Location = new System.Drawing.Point(301, 259);
            this.btnAvancar.Margin = new System.Windows.Forms.Padding(3, 8, 24, 3);
            this.btnAvancar.Name = "btnAvancar";
            this.btnAvancar.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.btnAvancar.Size = new System.Drawing.Size(160, 36);
            this.btnAvancar.TabIndex = 54;
            this.btnAvancar.Text = "Avançar";
            this.btnAvancar.UseVisualStyleBackColor = true;
            this.btnAvancar.Click += new System.EventHandler(this.Avançar_Click);
            // 
            // lblSistema
            // 
            this.lblSistema.AutoSize = true;
            this.lblSistema.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSistema.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblSistema.Location = new System.Drawing.Point(24, 27);
            this.lblSistema.Margin = new System.Windows.Forms.Padding(24, 24, 5, 0);
            this.lblSistema.Name = "lblSistema";
            this.lblSistema.Size = new System.Drawing.Size(67, 21);
            this.lblSistema.TabIndex = 56;
            this.lblSistema.Text = "Sistema";
            // 
            // cbSistema
            // 
            this.cbSistema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSistema.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSistema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSistema.FormattingEnabled = true;
            this.cbSistema.Location = new System.Drawing.Point(109, 24);
            this.cbSistema.Margin = new System.Windows.Forms.Padding(3, 24, 3, 3);
            this.cbSistema.Name = "cbSistema";
            this.cbSistema.Size = new System.Drawing.Size(351, 29);
            this.cbSistema.TabIndex = 60;
            this.cbSistema.SelectedIndexChanged += new System.EventHandler(this.Sistema_SelectedIndexChanged);
            // 
            // listaModulos
            // 
            this.listaModulos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listaModulos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listaModulos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listaModulos.FormattingEnabled = true;
            this.listaModulos.ItemHeight = 17;
            this.listaModulos.Location = new System.Drawing.Point(28, 107);
            this.listaModulos.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
            this.listaModulos.Name = "listaModulos";
            this.listaModulos.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listaModulos.Size = new System.Drawing.Size(432, 138);
            this.listaModulos.TabIndex = 61;
            this.listaModulos.SelectedIndexChanged += new System.EventHandler(this.ListaModulos_SelectedIndexChanged);
            // 
            // lblSelecionados
            // 
            this.lblSelecionados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelecionados.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(0)))), ((int)(((byte)(156)))));
            this.lblSelecionados.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelecionados.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblSelecionados.Location = new System.Drawing.Point(57, 244);
            this.lblSelecionados.Margin = new System.Windows.Forms.Padding(31, 17, 5, 0);
            this.lblSelecionados.Name = "lblSelecionados";
            this.lblSelecionados.Padding = new System.Windows.Forms.Padding(4, 3, 3, 4);
            this.lblSelecionados.Size = new System.Drawing.Size(216, 25);
            this.lblSelecionados.TabIndex = 62;
            this.lblSelecionados.Text = "Selecione os módulos";
            this.lblSelecionados.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbTemplate
            // 
            this.cbTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTemplate.FormattingEnabled = true;
            this.cbTemplate.Location = new System.Drawing.Point(109, 65);
            this.cbTemplate.Margin = new System.Windows.Forms.Padding(3, 24, 3, 3);
            this.cbTemplate.Name = "cbTemplate";
            this.cbTemplate.Size = new System.Drawing.Size(351, 29);
            this.cbTemplate.TabIndex = 64;
            this.cbTemplate.SelectedIndexChanged += new System.EventHandler(this.Template_SelectedIndexChanged);
            // 
            // lblTemplate
            // 
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTemplate.Location = new System.Drawing.Point(24, 68);
            this.lblTemplate.Margin = new System.Windows.Forms.Padding(24, 24, 5, 0);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(77, 21);
            this.lblTemplate.TabIndex = 63;
            this.lblTemplate.Text = "Template";
            // 
            // checkBoxUnificarCadastros
            // 
            this.checkBoxUnificarCadastros.AutoSize = true;
            this.checkBoxUnificarCadastros.Location = new System.Drawing.Point(28, 277);
            this.checkBoxUnificarCadastros.Name = "checkBoxUnificarCadastros";
            this.checkBoxUnificarCadastros.Size = new System.Drawing.Size(234, 25);
            this.checkBoxUnificarCadastros.TabIndex = 65;
            this.checkBoxUnificarCadastros.Text = "Unificar cadastros e contratos";
            this.checkBoxUnificarCadastros.UseVisualStyleBackColor = true;
            // 
            // UCDadosExportacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxUnificarCadastros);
            this.Controls.Add(this.cbTemplate);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.listaModulos);
            this.Controls.Add(this.lblSelecionados);
            this.Controls.Add(this.cbSistema);
            this.Controls.Add(this.btnAvancar);
            this.Controls.Add(this.lblSistema);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximumSize = new System.Drawing.Size(488, 319);
            this.MinimumSize = new System.Drawing.Size(488, 319);
            this.Name = "UCDadosExportacao";
            this.Size = new System.Drawing.Size(488, 319);
            this.Load += new System.EventHandler(this.UCDadosExportacao_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Button btnAvancar;
        private System.Windows.Forms.Label lblSistema;
        private System.Windows.Forms.ComboBox cbSistema;
        private System.Windows.Forms.ListBox listaModulos;
        private System.Windows.Forms.Label lblSelecionados;
        private System.Windows.Forms.ComboBox cbTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.ToolTip ttDadosExportacao;
        private readonly Presentation.Controllers.Controller _controller;
        private System.Windows.Forms.CheckBox checkBoxUnificarCadastros;
    }
}
