namespace GalleTor.Presentation.Views
{
    partial class UCLoading
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        ///<summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnEncerrar = new System.Windows.Forms.Button();
            this.pnContentModuloLabel = new System.Windows.Forms.Panel();
            this.lblModulo = new System.Windows.Forms.Label();
            this.pnContentModulo = new System.Windows.Forms.Panel();
            this.lblModuloAtual = new System.Windows.Forms.TextBox();
            this.ContainerModuloAtual = new System.Windows.Forms.Panel();
            this.btnAbrirPastaDestino = new System.Windows.Forms.Button();
            this.btnVoltarInicio = new System.Windows.Forms.Button();
            this.lblStatusGeral = new System.Windows.Forms.Label();
            this.ProgressoGeral = new System.Windows.Forms.ProgressBar();
            this.btnVisualizarErro = new System.Windows.Forms.Button();
            this.pbLoading = new System.Windows.Forms.PictureBox();
            this.pnContentModuloLabel.SuspendLayout();
            this.pnContentModulo.SuspendLayout();
            this.ContainerModuloAtual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEncerrar
            // 
            this.btnEncerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEncerrar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEncerrar.FlatAppearance.BorderSize = 0;
            this.btnEncerrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEncerrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEncerrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEncerrar.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEncerrar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnEncerrar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEncerrar.Location = new System.Drawing.Point(301, 259);
            this.btnEncerrar.Margin = new System.Windows.Forms.Padding(3, 8, 24, 24);
            this.btnEncerrar.Name = "btnEncerrar";
            this.btnEncerrar.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.btnEncerrar.Size = new System.Drawing.Size(160, 36);
            this.btnEncerrar.TabIndex = 51;
            this.btnEncerrar.Text = "Encerrar";
            this.btnEncerrar.UseVisualStyleBackColor = true;
            this.btnEncerrar.Visible = false;
            this.btnEncerrar.Click += new System.EventHandler(this.Encerrar_Click);
            // 
            // pnContentModuloLabel
            // 
            this.pnContentModuloLabel.Controls.Add(this.lblModulo);
            this.pnContentModuloLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnContentModuloLabel.Location = new System.Drawing.Point(0, 0);
            this.pnContentModuloLabel.Name = "pnContentModuloLabel";
            this.pnContentModuloLabel.Padding = new System.Windows.Forms.Padding(6, 5, 4, 4);
            this.pnContentModuloLabel.Size = new System.Drawing.Size(93, 29);
            this.pnContentModuloLabel.TabIndex = 29;
            // 
            // lblModulo
            // 
            this.lblModulo.AutoSize = true;
            this.lblModulo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(0)))), ((int)(((byte)(156)))));
            this.lblModulo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblModulo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblModulo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModulo.ForeColor = System.Drawing.Color.White;
            this.lblModulo.Location = new System.Drawing.Point(6, 5);
            this.lblModulo.Margin = new System.Windows.Forms.Padding(0);
            this.lblModulo.Name = "lblModulo";
            this.lblModulo.Padding = new System.Windows.Forms.Padding(12, 2, 12, 2);
            this.lblModulo.Size = new System.Drawing.Size(80, 17);
            this.lblModulo.TabIndex = 32;
            this.lblModulo.Text = "MÓDULO";
            this.lblModulo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pnContentModulo
            // 
            this.pnContentModulo.Controls.Add(this.lblModuloAtual);
            this.pnContentModulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnContentModulo.Location = new System.Drawing.Point(93, 0);
            this.pnContentModulo.Name = "pnContentModulo";
            this.pnContentModulo.Padding = new System.Windows.Forms.Padding(2);
            this.pnContentModulo.Size = new System.Drawing.Size(341, 29);
            this.pnContentModulo.TabIndex = 30;
            // 
            // lblModuloAtual
            // 
            this.lblModuloAtual.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblModuloAtual.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblModuloAtual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblModuloAtual.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModuloAtual.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblModuloAtual.Location = new System.Drawing.Point(2, 2);
            this.lblModuloAtual.Margin = new System.Windows.Forms.Padding(12, 4, 0, 0);
            this.lblModuloAtual.Name = "lblModuloAtual";
            this.lblModuloAtual.ReadOnly = true;
            this.lblModuloAtual.Size = new System.Drawing.Size(337, 22);
            this.lblModuloAtual.TabIndex = 34;
            this.lblModuloAtual.Text = "PREPARAÇÃO";
            // 
            // ContainerModuloAtual
            // 
            this.ContainerModuloAtual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ContainerModuloAtual.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ContainerModuloAtual.Controls.Add(this.pnContentModulo);
            this.ContainerModuloAtual.Controls.Add(this.pnContentModuloLabel);
            this.ContainerModuloAtual.Location = new System.Drawing.Point(27, 192);
            this.ContainerModuloAtual.Name = "ContainerModuloAtual";
            this.ContainerModuloAtual.Size = new System.Drawing.Size(434, 29);
            this.ContainerModuloAtual.TabIndex = 156;
            this.ContainerModuloAtual.Visible = false;
            // 
            // btnAbrirPastaDestino
            // 
            this.btnAbrirPastaDestino.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbrirPastaDestino.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(0)))), ((int)(((byte)(156)))));
            this.btnAbrirPastaDestino.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAbrirPastaDestino.FlatAppearance.BorderSize = 0;
            this.btnAbrirPastaDestino.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(0)))), ((int)(((byte)(176)))));
            this.btnAbrirPastaDestino.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(0)))), ((int)(((byte)(176)))));
            this.btnAbrirPastaDestino.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAbrirPastaDestino.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnAbrirPastaDestino.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAbrirPastaDestino.Location = new System.Drawing.Point(159, 188);
            this.btnAbrirPastaDestino.Margin = new System.Windows.Forms.Padding(3, 8, 24, 24);
            this.btnAbrirPastaDestino.Name = "btnAbrirPastaDestino";
            this.btnAbrirPastaDestino.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.btnAbrirPastaDestino.Size = new System.Drawing.Size(167, 36);
            this.btnAbrirPastaDestino.TabIndex = 157;
            this.btnAbrirPastaDestino.Text = "  Abrir pasta destino";
            this.btnAbrirPastaDestino.UseVisualStyleBackColor = false;
            this.btnAbrirPastaDestino.Visible = false;
            this.btnAbrirPastaDestino.Click += new System.EventHandler(this.AbrirPastaDestino_Click);
            // 
            // btnVoltarInicio
            // 
            this.btnVoltarInicio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVoltarInicio.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVoltarInicio.FlatAppearance.BorderSize = 0;
            this.btnVoltarInicio.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVoltarInicio.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVoltarInicio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltarInicio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVoltarInicio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnVoltarInicio.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVoltarInicio.Location = new System.Drawing.Point(27, 259);
            this.btnVoltarInicio.Margin = new System.Windows.Forms.Padding(24, 8, 24, 24);
            this.btnVoltarInicio.Name = "btnVoltarInicio";
            this.btnVoltarInicio.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.btnVoltarInicio.Size = new System.Drawing.Size(160, 36);
            this.btnVoltarInicio.TabIndex = 52;
            this.btnVoltarInicio.Text = "+ Nova Planilha";
            this.btnVoltarInicio.UseVisualStyleBackColor = true;
            this.btnVoltarInicio.Visible = false;
            this.btnVoltarInicio.Click += new System.EventHandler(this.VoltarInicio_Click);
            // 
            // lblStatusGeral
            // 
            this.lblStatusGeral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatusGeral.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusGeral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblStatusGeral.Location = new System.Drawing.Point(27, 137);
            this.lblStatusGeral.Name = "lblStatusGeral";
            this.lblStatusGeral.Size = new System.Drawing.Size(434, 21);
            this.lblStatusGeral.TabIndex = 159;
            this.lblStatusGeral.Text = "Validando consultas dos módulos selecionados";
            this.lblStatusGeral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProgressoGeral
            // 
            this.ProgressoGeral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressoGeral.ForeColor = System.Drawing.SystemColors.Desktop;
            this.ProgressoGeral.Location = new System.Drawing.Point(129, 167);
            this.ProgressoGeral.Name = "ProgressoGeral";
            this.ProgressoGeral.Size = new System.Drawing.Size(218, 3);
            this.ProgressoGeral.Step = 1;
            this.ProgressoGeral.TabIndex = 160;
            this.ProgressoGeral.Value = 60;
            // 
            // btnVisualizarErro
            // 
            this.btnVisualizarErro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVisualizarErro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVisualizarErro.FlatAppearance.BorderSize = 0;
            this.btnVisualizarErro.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVisualizarErro.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVisualizarErro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVisualizarErro.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVisualizarErro.ForeColor = System.Drawing.Color.Tomato;
            this.btnVisualizarErro.Image = global::GalleTor.Presentation.Properties.Resources.icons8_informações_18;
            this.btnVisualizarErro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVisualizarErro.Location = new System.Drawing.Point(163, 158);
            this.btnVisualizarErro.Margin = new System.Windows.Forms.Padding(24, 8, 24, 24);
            this.btnVisualizarErro.Name = "btnVisualizarErro";
            this.btnVisualizarErro.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.btnVisualizarErro.Size = new System.Drawing.Size(154, 29);
            this.btnVisualizarErro.TabIndex = 158;
            this.btnVisualizarErro.Text = "Exibir Erro";
            this.btnVisualizarErro.UseVisualStyleBackColor = true;
            this.btnVisualizarErro.Visible = false;
            this.btnVisualizarErro.Click += new System.EventHandler(this.VisualizarErro_Click);
            // 
            // pbLoading
            // 
            this.pbLoading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbLoading.BackgroundImage = global::GalleTor.Presentation.Properties.Resources.icons8_move_cells_to_another_location_for_editing_80;
            this.pbLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbLoading.Location = new System.Drawing.Point(157, 46);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new System.Drawing.Size(156, 85);
            this.pbLoading.TabIndex = 154;
            this.pbLoading.TabStop = false;
            // 
            // UCLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProgressoGeral);
            this.Controls.Add(this.lblStatusGeral);
            this.Controls.Add(this.btnVisualizarErro);
            this.Controls.Add(this.btnAbrirPastaDestino);
            this.Controls.Add(this.btnVoltarInicio);
            this.Controls.Add(this.btnEncerrar);
            this.Controls.Add(this.ContainerModuloAtual);
            this.Controls.Add(this.pbLoading);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UCLoading";
            this.Size = new System.Drawing.Size(488, 319);
            this.Load += new System.EventHandler(this.UCLoading_Load);
            this.pnContentModuloLabel.ResumeLayout(false);
            this.pnContentModuloLabel.PerformLayout();
            this.pnContentModulo.ResumeLayout(false);
            this.pnContentModulo.PerformLayout();
            this.ContainerModuloAtual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pbLoading;

        private System.Windows.Forms.Button btnEncerrar;

        public System.Windows.Forms.Button btnAbrirPastaDestino;

        public System.Windows.Forms.Button btnVoltarInicio;

        private System.Windows.Forms.Panel pnContentModuloLabel;
        private System.Windows.Forms.Label lblModulo;
        private System.Windows.Forms.Panel pnContentModulo;
        private System.Windows.Forms.TextBox lblModuloAtual;
        private System.Windows.Forms.Panel ContainerModuloAtual;
        public System.Windows.Forms.Button btnVisualizarErro;
        private System.Windows.Forms.Label lblStatusGeral;
        public System.Windows.Forms.ProgressBar ProgressoGeral;
    }
}
