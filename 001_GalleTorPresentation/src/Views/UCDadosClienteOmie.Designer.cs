namespace GalleTor.Presentation.Views {
    partial class UCDadosClienteOmie {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.lblDadosClienteContrib = new System.Windows.Forms.Label();
            this.txtClienteContribuinte = new System.Windows.Forms.TextBox();
            this.btnContinuarOmie = new System.Windows.Forms.Button();
            this.lblAtencaoOmie = new System.Windows.Forms.Label();
            this.lblTextoAtencaoOmie = new System.Windows.Forms.Label();
            this.txtClienteNaoContribuinte = new System.Windows.Forms.TextBox();
            this.lblClienteNaoContrib = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDadosClienteContrib
            // 
            this.lblDadosClienteContrib.AutoSize = true;
            this.lblDadosClienteContrib.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDadosClienteContrib.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblDadosClienteContrib.Location = new System.Drawing.Point(20, 78);
            this.lblDadosClienteContrib.Margin = new System.Windows.Forms.Padding(32, 30, 7, 0);
            this.lblDadosClienteContrib.Name = "lblDadosClienteContrib";
            this.lblDadosClienteContrib.Size = new System.Drawing.Size(215, 21);
            this.lblDadosClienteContrib.TabIndex = 62;
            this.lblDadosClienteContrib.Text = "Código Cliente Contribuinte";
            // 
            // txtClienteContribuinte
            // 
            this.txtClienteContribuinte.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.txtClienteContribuinte.Location = new System.Drawing.Point(20, 100);
            this.txtClienteContribuinte.Margin = new System.Windows.Forms.Padding(5, 30, 32, 5);
            this.txtClienteContribuinte.Name = "txtClienteContribuinte";
            this.txtClienteContribuinte.Size = new System.Drawing.Size(448, 23);
            this.txtClienteContribuinte.TabIndex = 64;
            // 
            // btnContinuarOmie
            // 
            this.btnContinuarOmie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnContinuarOmie.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnContinuarOmie.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnContinuarOmie.Location = new System.Drawing.Point(393, 280);
            this.btnContinuarOmie.Name = "btnContinuarOmie";
            this.btnContinuarOmie.Size = new System.Drawing.Size(75, 28);
            this.btnContinuarOmie.TabIndex = 66;
            this.btnContinuarOmie.Text = "Continuar";
            this.btnContinuarOmie.UseVisualStyleBackColor = true;
            this.btnContinuarOmie.Click += new System.EventHandler(this.btnContinuarOmie_Click);
            // 
            // lblAtencaoOmie
            // 
            this.lblAtencaoOmie.AutoSize = true;
            this.lblAtencaoOmie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAtencaoOmie.ForeColor = System.Drawing.Color.Red;
            this.lblAtencaoOmie.Location = new System.Drawing.Point(20, 185);
            this.lblAtencaoOmie.Name = "lblAtencaoOmie";
            this.lblAtencaoOmie.Size = new System.Drawing.Size(56, 15);
            this.lblAtencaoOmie.TabIndex = 68;
            this.lblAtencaoOmie.Text = "Atenção:";
            // 
            // lblTextoAtencaoOmie
            // 
            this.lblTextoAtencaoOmie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextoAtencaoOmie.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTextoAtencaoOmie.Location = new System.Drawing.Point(75, 185);
            this.lblTextoAtencaoOmie.Name = "lblTextoAtencaoOmie";
            this.lblTextoAtencaoOmie.Size = new System.Drawing.Size(393, 45);
            this.lblTextoAtencaoOmie.TabIndex = 69;
            this.lblTextoAtencaoOmie.Text = "Certifique-se que o código do cliente é da mesma empresa que a Key";
            // 
            // txtClienteNaoContribuinte
            // 
            this.txtClienteNaoContribuinte.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.txtClienteNaoContribuinte.Location = new System.Drawing.Point(20, 47);
            this.txtClienteNaoContribuinte.Margin = new System.Windows.Forms.Padding(5, 30, 32, 5);
            this.txtClienteNaoContribuinte.Name = "txtClienteNaoContribuinte";
            this.txtClienteNaoContribuinte.Size = new System.Drawing.Size(448, 23);
            this.txtClienteNaoContribuinte.TabIndex = 71;
            // 
            // lblClienteNaoContrib
            // 
            this.lblClienteNaoContrib.AutoSize = true;
            this.lblClienteNaoContrib.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClienteNaoContrib.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblClienteNaoContrib.Location = new System.Drawing.Point(20, 25);
            this.lblClienteNaoContrib.Margin = new System.Windows.Forms.Padding(32, 30, 7, 0);
            this.lblClienteNaoContrib.Name = "lblClienteNaoContrib";
            this.lblClienteNaoContrib.Size = new System.Drawing.Size(249, 21);
            this.lblClienteNaoContrib.TabIndex = 70;
            this.lblClienteNaoContrib.Text = "Código Cliente Não Contribuinte";
            // 
            // UCDadosClienteOmie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtClienteNaoContribuinte);
            this.Controls.Add(this.lblClienteNaoContrib);
            this.Controls.Add(this.lblTextoAtencaoOmie);
            this.Controls.Add(this.lblAtencaoOmie);
            this.Controls.Add(this.btnContinuarOmie);
            this.Controls.Add(this.txtClienteContribuinte);
            this.Controls.Add(this.lblDadosClienteContrib);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "UCDadosClienteOmie";
            this.Size = new System.Drawing.Size(488, 319);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblDadosClienteContrib;
        private System.Windows.Forms.TextBox txtClienteContribuinte;
        private System.Windows.Forms.Button btnContinuarOmie;
        private System.Windows.Forms.Label lblAtencaoOmie;
        private System.Windows.Forms.Label lblTextoAtencaoOmie;
        private System.Windows.Forms.TextBox txtClienteNaoContribuinte;
        private System.Windows.Forms.Label lblClienteNaoContrib;
    }
}
