namespace GalleTor.Presentation.Views
{
    partial class UCFiltrosEuGestor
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
            this.tabFiltros = new System.Windows.Forms.TabControl();
            this.tpClientes = new System.Windows.Forms.TabPage();
            this.tpProdutosServicos = new System.Windows.Forms.TabPage();
            this.tpContasReceber = new System.Windows.Forms.TabPage();
            this.tpContasPagar = new System.Windows.Forms.TabPage();
            this.tpContratos = new System.Windows.Forms.TabPage();
            this.lblTipoCliente = new System.Windows.Forms.Label();
            this.cbTipoCliente = new System.Windows.Forms.ComboBox();
            this.lblEmpresaCliente = new System.Windows.Forms.Label();
            this.cbEmpresaCliente = new System.Windows.Forms.ComboBox();
            this.lblUnidadeCliente = new System.Windows.Forms.Label();
            this.cbUnidadeCliente = new System.Windows.Forms.ComboBox();
            this.lblFaturaLoteCliente = new System.Windows.Forms.Label();
            this.cbFaturaLoteCliente = new System.Windows.Forms.ComboBox();
            this.lblUnidadeProdutos = new System.Windows.Forms.Label();
            this.cbUnidadeProdutos = new System.Windows.Forms.ComboBox();
            this.lblUnidadeServicos = new System.Windows.Forms.Label();
            this.cbUnidadeServicos = new System.Windows.Forms.ComboBox();
            this.lblPagoCR = new System.Windows.Forms.Label();
            this.cbPagoCR = new System.Windows.Forms.ComboBox();
            this.lblEmpresaCR = new System.Windows.Forms.Label();
            this.cbEmpresaCR = new System.Windows.Forms.ComboBox();
            this.lblEmissaoCR = new System.Windows.Forms.Label();
            this.dtInicioEmissaoCR = new System.Windows.Forms.DateTimePicker();
            this.dtFimEmissaoCR = new System.Windows.Forms.DateTimePicker();
            this.lblVencimentoCR = new System.Windows.Forms.Label();
            this.dtInicioVencimentoCR = new System.Windows.Forms.DateTimePicker();
            this.dtFimVencimentoCR = new System.Windows.Forms.DateTimePicker();
            this.lblPagoCP = new System.Windows.Forms.Label();
            this.cbPagoCP = new System.Windows.Forms.ComboBox();
            this.lblEmpresaCP = new System.Windows.Forms.Label();
            this.cbEmpresaCP = new System.Windows.Forms.ComboBox();
            this.lblEmissaoCP = new System.Windows.Forms.Label();
            this.dtInicioEmissaoCP = new System.Windows.Forms.DateTimePicker();
            this.dtFimEmissaoCP = new System.Windows.Forms.DateTimePicker();
            this.lblVencimentoCP = new System.Windows.Forms.Label();
            this.dtInicioVencimentoCP = new System.Windows.Forms.DateTimePicker();
            this.dtFimVencimentoCP = new System.Windows.Forms.DateTimePicker();
            this.lblEmpresaContratos = new System.Windows.Forms.Label();
            this.cbEmpresaContratos = new System.Windows.Forms.ComboBox();
            this.lblFaturaLoteContratos = new System.Windows.Forms.Label();
            this.cbFaturaLoteContratos = new System.Windows.Forms.ComboBox();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.tabFiltros.SuspendLayout();
            this.tpClientes.SuspendLayout();
            this.tpProdutosServicos.SuspendLayout();
            this.tpContasReceber.SuspendLayout();
            this.tpContasPagar.SuspendLayout();
            this.tpContratos.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabFiltros
            // 
            this.tabFiltros.Controls.Add(this.tpClientes);
            this.tabFiltros.Controls.Add(this.tpProdutosServicos);
            this.tabFiltros.Controls.Add(this.tpContasReceber);
            this.tabFiltros.Controls.Add(this.tpContasPagar);
            this.tabFiltros.Controls.Add(this.tpContratos);
            this.tabFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabFiltros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabFiltros.Location = new System.Drawing.Point(24, 12);
            this.tabFiltros.Name = "tabFiltros";
            this.tabFiltros.SelectedIndex = 0;
            this.tabFiltros.Size = new System.Drawing.Size(440, 230);
            // 
            // tpClientes
            // 
            this.tpClientes.Controls.Add(this.lblTipoCliente);
            this.tpClientes.Controls.Add(this.cbTipoCliente);
            this.tpClientes.Controls.Add(this.lblEmpresaCliente);
            this.tpClientes.Controls.Add(this.cbEmpresaCliente);
            this.tpClientes.Controls.Add(this.lblUnidadeCliente);
            this.tpClientes.Controls.Add(this.cbUnidadeCliente);
            this.tpClientes.Controls.Add(this.lblFaturaLoteCliente);
            this.tpClientes.Controls.Add(this.cbFaturaLoteCliente);
            this.tpClientes.Location = new System.Drawing.Point(4, 26);
            this.tpClientes.Name = "tpClientes";
            this.tpClientes.Padding = new System.Windows.Forms.Padding(3);
            this.tpClientes.Size = new System.Drawing.Size(432, 200);
            this.tpClientes.Text = "Clientes";
            this.tpClientes.UseVisualStyleBackColor = true;
            // 
            // tpProdutosServicos
            // 
            this.tpProdutosServicos.Controls.Add(this.lblUnidadeProdutos);
            this.tpProdutosServicos.Controls.Add(this.cbUnidadeProdutos);
            this.tpProdutosServicos.Controls.Add(this.lblUnidadeServicos);
            this.tpProdutosServicos.Controls.Add(this.cbUnidadeServicos);
            this.tpProdutosServicos.Location = new System.Drawing.Point(4, 26);
            this.tpProdutosServicos.Name = "tpProdutosServicos";
            this.tpProdutosServicos.Padding = new System.Windows.Forms.Padding(3);
            this.tpProdutosServicos.Size = new System.Drawing.Size(432, 200);
            this.tpProdutosServicos.Text = "Produtos e Serviços";
            this.tpProdutosServicos.UseVisualStyleBackColor = true;
            // 
            // tpContasReceber
            // 
            this.tpContasReceber.Controls.Add(this.lblPagoCR);
            this.tpContasReceber.Controls.Add(this.cbPagoCR);
            this.tpContasReceber.Controls.Add(this.lblEmpresaCR);
            this.tpContasReceber.Controls.Add(this.cbEmpresaCR);
            this.tpContasReceber.Controls.Add(this.lblEmissaoCR);
            this.tpContasReceber.Controls.Add(this.dtInicioEmissaoCR);
            this.tpContasReceber.Controls.Add(this.dtFimEmissaoCR);
            this.tpContasReceber.Controls.Add(this.lblVencimentoCR);
            this.tpContasReceber.Controls.Add(this.dtInicioVencimentoCR);
            this.tpContasReceber.Controls.Add(this.dtFimVencimentoCR);
            this.tpContasReceber.Location = new System.Drawing.Point(4, 26);
            this.tpContasReceber.Name = "tpContasReceber";
            this.tpContasReceber.Padding = new System.Windows.Forms.Padding(3);
            this.tpContasReceber.Size = new System.Drawing.Size(432, 200);
            this.tpContasReceber.Text = "Contas a Receber";
            this.tpContasReceber.UseVisualStyleBackColor = true;
            // 
            // tpContasPagar
            // 
            this.tpContasPagar.Controls.Add(this.lblPagoCP);
            this.tpContasPagar.Controls.Add(this.cbPagoCP);
            this.tpContasPagar.Controls.Add(this.lblEmpresaCP);
            this.tpContasPagar.Controls.Add(this.cbEmpresaCP);
            this.tpContasPagar.Controls.Add(this.lblEmissaoCP);
            this.tpContasPagar.Controls.Add(this.dtInicioEmissaoCP);
            this.tpContasPagar.Controls.Add(this.dtFimEmissaoCP);
            this.tpContasPagar.Controls.Add(this.lblVencimentoCP);
            this.tpContasPagar.Controls.Add(this.dtInicioVencimentoCP);
            this.tpContasPagar.Controls.Add(this.dtFimVencimentoCP);
            this.tpContasPagar.Location = new System.Drawing.Point(4, 26);
            this.tpContasPagar.Name = "tpContasPagar";
            this.tpContasPagar.Padding = new System.Windows.Forms.Padding(3);
            this.tpContasPagar.Size = new System.Drawing.Size(432, 200);
            this.tpContasPagar.Text = "Contas a Pagar";
            this.tpContasPagar.UseVisualStyleBackColor = true;
            // 
            // tpContratos
            // 
            this.tpContratos.Controls.Add(this.lblEmpresaContratos);
            this.tpContratos.Controls.Add(this.cbEmpresaContratos);
            this.tpContratos.Controls.Add(this.lblFaturaLoteContratos);
            this.tpContratos.Controls.Add(this.cbFaturaLoteContratos);
            this.tpContratos.Location = new System.Drawing.Point(4, 26);
            this.tpContratos.Name = "tpContratos";
            this.tpContratos.Padding = new System.Windows.Forms.Padding(3);
            this.tpContratos.Size = new System.Drawing.Size(432, 200);
            this.tpContratos.Text = "Contratos";
            this.tpContratos.UseVisualStyleBackColor = true;
            // 
            // lblTipoCliente
            // 
            this.lblTipoCliente.AutoSize = true;
            this.lblTipoCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipoCliente.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTipoCliente.Location = new System.Drawing.Point(8, 13);
            this.lblTipoCliente.Name = "lblTipoCliente";
            this.lblTipoCliente.Size = new System.Drawing.Size(130, 17);
            this.lblTipoCliente.Text = "Tipo de cliente";
            // 
            // cbTipoCliente
            // 
            this.cbTipoCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTipoCliente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbTipoCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTipoCliente.FormattingEnabled = true;
            this.cbTipoCliente.Location = new System.Drawing.Point(150, 10);
            this.cbTipoCliente.Name = "cbTipoCliente";
            this.cbTipoCliente.Size = new System.Drawing.Size(270, 25);
            // 
            // lblEmpresaCliente
            // 
            this.lblEmpresaCliente.AutoSize = true;
            this.lblEmpresaCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmpresaCliente.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblEmpresaCliente.Location = new System.Drawing.Point(8, 48);
            this.lblEmpresaCliente.Name = "lblEmpresaCliente";
            this.lblEmpresaCliente.Size = new System.Drawing.Size(130, 17);
            this.lblEmpresaCliente.Text = "Empresa";
            // 
            // cbEmpresaCliente
            // 
            this.cbEmpresaCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbEmpresaCliente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbEmpresaCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmpresaCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEmpresaCliente.FormattingEnabled = true;
            this.cbEmpresaCliente.Location = new System.Drawing.Point(150, 45);
            this.cbEmpresaCliente.Name = "cbEmpresaCliente";
            this.cbEmpresaCliente.Size = new System.Drawing.Size(270, 25);
            // 
            // lblUnidadeCliente
            // 
            this.lblUnidadeCliente.AutoSize = true;
            this.lblUnidadeCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnidadeCliente.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblUnidadeCliente.Location = new System.Drawing.Point(8, 83);
            this.lblUnidadeCliente.Name = "lblUnidadeCliente";
            this.lblUnidadeCliente.Size = new System.Drawing.Size(130, 17);
            this.lblUnidadeCliente.Text = "Unidade";
            // 
            // cbUnidadeCliente
            // 
            this.cbUnidadeCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbUnidadeCliente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbUnidadeCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnidadeCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUnidadeCliente.FormattingEnabled = true;
            this.cbUnidadeCliente.Location = new System.Drawing.Point(150, 80);
            this.cbUnidadeCliente.Name = "cbUnidadeCliente";
            this.cbUnidadeCliente.Size = new System.Drawing.Size(270, 25);
            // 
            // lblFaturaLoteCliente
            // 
            this.lblFaturaLoteCliente.AutoSize = true;
            this.lblFaturaLoteCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFaturaLoteCliente.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblFaturaLoteCliente.Location = new System.Drawing.Point(8, 118);
            this.lblFaturaLoteCliente.Name = "lblFaturaLoteCliente";
            this.lblFaturaLoteCliente.Size = new System.Drawing.Size(130, 17);
            this.lblFaturaLoteCliente.Text = "Fatura em lote";
            // 
            // cbFaturaLoteCliente
            // 
            this.cbFaturaLoteCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFaturaLoteCliente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbFaturaLoteCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFaturaLoteCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaturaLoteCliente.FormattingEnabled = true;
            this.cbFaturaLoteCliente.Location = new System.Drawing.Point(150, 115);
            this.cbFaturaLoteCliente.Name = "cbFaturaLoteCliente";
            this.cbFaturaLoteCliente.Size = new System.Drawing.Size(270, 25);
            // 
            // lblUnidadeProdutos
            // 
            this.lblUnidadeProdutos.AutoSize = true;
            this.lblUnidadeProdutos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnidadeProdutos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblUnidadeProdutos.Location = new System.Drawing.Point(8, 13);
            this.lblUnidadeProdutos.Name = "lblUnidadeProdutos";
            this.lblUnidadeProdutos.Size = new System.Drawing.Size(130, 17);
            this.lblUnidadeProdutos.Text = "Unidade produtos";
            // 
            // cbUnidadeProdutos
            // 
            this.cbUnidadeProdutos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbUnidadeProdutos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbUnidadeProdutos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnidadeProdutos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUnidadeProdutos.FormattingEnabled = true;
            this.cbUnidadeProdutos.Location = new System.Drawing.Point(150, 10);
            this.cbUnidadeProdutos.Name = "cbUnidadeProdutos";
            this.cbUnidadeProdutos.Size = new System.Drawing.Size(270, 25);
            // 
            // lblUnidadeServicos
            // 
            this.lblUnidadeServicos.AutoSize = true;
            this.lblUnidadeServicos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnidadeServicos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblUnidadeServicos.Location = new System.Drawing.Point(8, 48);
            this.lblUnidadeServicos.Name = "lblUnidadeServicos";
            this.lblUnidadeServicos.Size = new System.Drawing.Size(130, 17);
            this.lblUnidadeServicos.Text = "Unidade serviços";
            // 
            // cbUnidadeServicos
            // 
            this.cbUnidadeServicos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbUnidadeServicos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbUnidadeServicos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnidadeServicos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUnidadeServicos.FormattingEnabled = true;
            this.cbUnidadeServicos.Location = new System.Drawing.Point(150, 45);
            this.cbUnidadeServicos.Name = "cbUnidadeServicos";
            this.cbUnidadeServicos.Size = new System.Drawing.Size(270, 25);
            // 
            // lblPagoCR
            // 
            this.lblPagoCR.AutoSize = true;
            this.lblPagoCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPagoCR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPagoCR.Location = new System.Drawing.Point(8, 13);
            this.lblPagoCR.Name = "lblPagoCR";
            this.lblPagoCR.Size = new System.Drawing.Size(130, 17);
            this.lblPagoCR.Text = "Pago";
            // 
            // cbPagoCR
            // 
            this.cbPagoCR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPagoCR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbPagoCR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPagoCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPagoCR.FormattingEnabled = true;
            this.cbPagoCR.Location = new System.Drawing.Point(150, 10);
            this.cbPagoCR.Name = "cbPagoCR";
            this.cbPagoCR.Size = new System.Drawing.Size(270, 25);
            // 
            // lblEmpresaCR
            // 
            this.lblEmpresaCR.AutoSize = true;
            this.lblEmpresaCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmpresaCR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblEmpresaCR.Location = new System.Drawing.Point(8, 48);
            this.lblEmpresaCR.Name = "lblEmpresaCR";
            this.lblEmpresaCR.Size = new System.Drawing.Size(130, 17);
            this.lblEmpresaCR.Text = "Empresa";
            // 
            // cbEmpresaCR
            // 
            this.cbEmpresaCR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbEmpresaCR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbEmpresaCR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmpresaCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEmpresaCR.FormattingEnabled = true;
            this.cbEmpresaCR.Location = new System.Drawing.Point(150, 45);
            this.cbEmpresaCR.Name = "cbEmpresaCR";
            this.cbEmpresaCR.Size = new System.Drawing.Size(270, 25);
            // 
            // lblEmissaoCR
            // 
            this.lblEmissaoCR.AutoSize = true;
            this.lblEmissaoCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmissaoCR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblEmissaoCR.Location = new System.Drawing.Point(8, 83);
            this.lblEmissaoCR.Name = "lblEmissaoCR";
            this.lblEmissaoCR.Size = new System.Drawing.Size(130, 17);
            this.lblEmissaoCR.Text = "Emissão";
            // 
            // dtInicioEmissaoCR
            // 
            this.dtInicioEmissaoCR.CustomFormat = "dd/MM/yyyy";
            this.dtInicioEmissaoCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtInicioEmissaoCR.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtInicioEmissaoCR.Location = new System.Drawing.Point(150, 80);
            this.dtInicioEmissaoCR.Name = "dtInicioEmissaoCR";
            this.dtInicioEmissaoCR.Size = new System.Drawing.Size(130, 25);
            // 
            // dtFimEmissaoCR
            // 
            this.dtFimEmissaoCR.CustomFormat = "dd/MM/yyyy";
            this.dtFimEmissaoCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtFimEmissaoCR.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFimEmissaoCR.Location = new System.Drawing.Point(290, 80);
            this.dtFimEmissaoCR.Name = "dtFimEmissaoCR";
            this.dtFimEmissaoCR.Size = new System.Drawing.Size(130, 25);
            // 
            // lblVencimentoCR
            // 
            this.lblVencimentoCR.AutoSize = true;
            this.lblVencimentoCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVencimentoCR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblVencimentoCR.Location = new System.Drawing.Point(8, 118);
            this.lblVencimentoCR.Name = "lblVencimentoCR";
            this.lblVencimentoCR.Size = new System.Drawing.Size(130, 17);
            this.lblVencimentoCR.Text = "Vencimento";
            // 
            // dtInicioVencimentoCR
            // 
            this.dtInicioVencimentoCR.CustomFormat = "dd/MM/yyyy";
            this.dtInicioVencimentoCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtInicioVencimentoCR.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtInicioVencimentoCR.Location = new System.Drawing.Point(150, 115);
            this.dtInicioVencimentoCR.Name = "dtInicioVencimentoCR";
            this.dtInicioVencimentoCR.Size = new System.Drawing.Size(130, 25);
            // 
            // dtFimVencimentoCR
            // 
            this.dtFimVencimentoCR.CustomFormat = "dd/MM/yyyy";
            this.dtFimVencimentoCR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtFimVencimentoCR.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFimVencimentoCR.Location = new System.Drawing.Point(290, 115);
            this.dtFimVencimentoCR.Name = "dtFimVencimentoCR";
            this.dtFimVencimentoCR.Size = new System.Drawing.Size(130, 25);
            // 
            // lblPagoCP
            // 
            this.lblPagoCP.AutoSize = true;
            this.lblPagoCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPagoCP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPagoCP.Location = new System.Drawing.Point(8, 13);
            this.lblPagoCP.Name = "lblPagoCP";
            this.lblPagoCP.Size = new System.Drawing.Size(130, 17);
            this.lblPagoCP.Text = "Pago";
            // 
            // cbPagoCP
            // 
            this.cbPagoCP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPagoCP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbPagoCP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPagoCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPagoCP.FormattingEnabled = true;
            this.cbPagoCP.Location = new System.Drawing.Point(150, 10);
            this.cbPagoCP.Name = "cbPagoCP";
            this.cbPagoCP.Size = new System.Drawing.Size(270, 25);
            // 
            // lblEmpresaCP
            // 
            this.lblEmpresaCP.AutoSize = true;
            this.lblEmpresaCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmpresaCP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblEmpresaCP.Location = new System.Drawing.Point(8, 48);
            this.lblEmpresaCP.Name = "lblEmpresaCP";
            this.lblEmpresaCP.Size = new System.Drawing.Size(130, 17);
            this.lblEmpresaCP.Text = "Empresa";
            // 
            // cbEmpresaCP
            // 
            this.cbEmpresaCP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbEmpresaCP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbEmpresaCP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmpresaCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEmpresaCP.FormattingEnabled = true;
            this.cbEmpresaCP.Location = new System.Drawing.Point(150, 45);
            this.cbEmpresaCP.Name = "cbEmpresaCP";
            this.cbEmpresaCP.Size = new System.Drawing.Size(270, 25);
            // 
            // lblEmissaoCP
            // 
            this.lblEmissaoCP.AutoSize = true;
            this.lblEmissaoCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmissaoCP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblEmissaoCP.Location = new System.Drawing.Point(8, 83);
            this.lblEmissaoCP.Name = "lblEmissaoCP";
            this.lblEmissaoCP.Size = new System.Drawing.Size(130, 17);
            this.lblEmissaoCP.Text = "Emissão";
            // 
            // dtInicioEmissaoCP
            // 
            this.dtInicioEmissaoCP.CustomFormat = "dd/MM/yyyy";
            this.dtInicioEmissaoCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtInicioEmissaoCP.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtInicioEmissaoCP.Location = new System.Drawing.Point(150, 80);
            this.dtInicioEmissaoCP.Name = "dtInicioEmissaoCP";
            this.dtInicioEmissaoCP.Size = new System.Drawing.Size(130, 25);
            // 
            // dtFimEmissaoCP
            // 
            this.dtFimEmissaoCP.CustomFormat = "dd/MM/yyyy";
            this.dtFimEmissaoCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtFimEmissaoCP.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFimEmissaoCP.Location = new System.Drawing.Point(290, 80);
            this.dtFimEmissaoCP.Name = "dtFimEmissaoCP";
            this.dtFimEmissaoCP.Size = new System.Drawing.Size(130, 25);
            // 
            // lblVencimentoCP
            // 
            this.lblVencimentoCP.AutoSize = true;
            this.lblVencimentoCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVencimentoCP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblVencimentoCP.Location = new System.Drawing.Point(8, 118);
            this.lblVencimentoCP.Name = "lblVencimentoCP";
            this.lblVencimentoCP.Size = new System.Drawing.Size(130, 17);
            this.lblVencimentoCP.Text = "Vencimento";
            // 
            // dtInicioVencimentoCP
            // 
            this.dtInicioVencimentoCP.CustomFormat = "dd/MM/yyyy";
            this.dtInicioVencimentoCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtInicioVencimentoCP.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtInicioVencimentoCP.Location = new System.Drawing.Point(150, 115);
            this.dtInicioVencimentoCP.Name = "dtInicioVencimentoCP";
            this.dtInicioVencimentoCP.Size = new System.Drawing.Size(130, 25);
            // 
            // dtFimVencimentoCP
            // 
            this.dtFimVencimentoCP.CustomFormat = "dd/MM/yyyy";
            this.dtFimVencimentoCP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtFimVencimentoCP.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFimVencimentoCP.Location = new System.Drawing.Point(290, 115);
            this.dtFimVencimentoCP.Name = "dtFimVencimentoCP";
            this.dtFimVencimentoCP.Size = new System.Drawing.Size(130, 25);
            // 
            // lblEmpresaContratos
            // 
            this.lblEmpresaContratos.AutoSize = true;
            this.lblEmpresaContratos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmpresaContratos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblEmpresaContratos.Location = new System.Drawing.Point(8, 13);
            this.lblEmpresaContratos.Name = "lblEmpresaContratos";
            this.lblEmpresaContratos.Size = new System.Drawing.Size(130, 17);
            this.lblEmpresaContratos.Text = "Empresa";
            // 
            // cbEmpresaContratos
            // 
            this.cbEmpresaContratos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbEmpresaContratos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbEmpresaContratos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmpresaContratos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEmpresaContratos.FormattingEnabled = true;
            this.cbEmpresaContratos.Location = new System.Drawing.Point(150, 10);
            this.cbEmpresaContratos.Name = "cbEmpresaContratos";
            this.cbEmpresaContratos.Size = new System.Drawing.Size(270, 25);
            // 
            // lblFaturaLoteContratos
            // 
            this.lblFaturaLoteContratos.AutoSize = true;
            this.lblFaturaLoteContratos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFaturaLoteContratos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblFaturaLoteContratos.Location = new System.Drawing.Point(8, 48);
            this.lblFaturaLoteContratos.Name = "lblFaturaLoteContratos";
            this.lblFaturaLoteContratos.Size = new System.Drawing.Size(130, 17);
            this.lblFaturaLoteContratos.Text = "Fatura em lote";
            // 
            // cbFaturaLoteContratos
            // 
            this.cbFaturaLoteContratos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFaturaLoteContratos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbFaturaLoteContratos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFaturaLoteContratos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFaturaLoteContratos.FormattingEnabled = true;
            this.cbFaturaLoteContratos.Location = new System.Drawing.Point(150, 45);
            this.cbFaturaLoteContratos.Name = "cbFaturaLoteContratos";
            this.cbFaturaLoteContratos.Size = new System.Drawing.Size(270, 25);
            // 
            // btnVoltar
            // 
            this.btnVoltar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnVoltar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVoltar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVoltar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVoltar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnVoltar.Image = global::GalleTor.Presentation.Properties.Resources.icons8_chevron_esquerda_18;
            this.btnVoltar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVoltar.Location = new System.Drawing.Point(27, 259);
            this.btnVoltar.Margin = new System.Windows.Forms.Padding(24, 24, 3, 3);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Padding = new System.Windows.Forms.Padding(30, 0, 8, 0);
            this.btnVoltar.Size = new System.Drawing.Size(160, 36);
            this.btnVoltar.Text = "Voltar";
            this.btnVoltar.UseVisualStyleBackColor = true;
            this.btnVoltar.Click += new System.EventHandler(this.Voltar_Click);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirmar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(0)))), ((int)(((byte)(156)))));
            this.btnConfirmar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirmar.FlatAppearance.BorderSize = 0;
            this.btnConfirmar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(0)))), ((int)(((byte)(176)))));
            this.btnConfirmar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(0)))), ((int)(((byte)(176)))));
            this.btnConfirmar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmar.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnConfirmar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirmar.Location = new System.Drawing.Point(301, 259);
            this.btnConfirmar.Margin = new System.Windows.Forms.Padding(3, 8, 24, 3);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.btnConfirmar.Size = new System.Drawing.Size(160, 36);
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new System.EventHandler(this.Confirmar_Click);
            // 
            // UCFiltrosEuGestor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.btnVoltar);
            this.Controls.Add(this.tabFiltros);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UCFiltrosEuGestor";
            this.Size = new System.Drawing.Size(488, 319);
            this.Load += new System.EventHandler(this.UCFiltrosEuGestor_Load);
            this.tabFiltros.ResumeLayout(false);
            this.tabFiltros.PerformLayout();
            this.tpClientes.ResumeLayout(false);
            this.tpClientes.PerformLayout();
            this.tpProdutosServicos.ResumeLayout(false);
            this.tpProdutosServicos.PerformLayout();
            this.tpContasReceber.ResumeLayout(false);
            this.tpContasReceber.PerformLayout();
            this.tpContasPagar.ResumeLayout(false);
            this.tpContasPagar.PerformLayout();
            this.tpContratos.ResumeLayout(false);
            this.tpContratos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabFiltros;
        private System.Windows.Forms.TabPage tpClientes;
        private System.Windows.Forms.TabPage tpProdutosServicos;
        private System.Windows.Forms.TabPage tpContasReceber;
        private System.Windows.Forms.TabPage tpContasPagar;
        private System.Windows.Forms.TabPage tpContratos;
        private System.Windows.Forms.Label lblTipoCliente;
        private System.Windows.Forms.ComboBox cbTipoCliente;
        private System.Windows.Forms.Label lblEmpresaCliente;
        private System.Windows.Forms.ComboBox cbEmpresaCliente;
        private System.Windows.Forms.Label lblUnidadeCliente;
        private System.Windows.Forms.ComboBox cbUnidadeCliente;
        private System.Windows.Forms.Label lblFaturaLoteCliente;
        private System.Windows.Forms.ComboBox cbFaturaLoteCliente;
        private System.Windows.Forms.Label lblUnidadeProdutos;
        private System.Windows.Forms.ComboBox cbUnidadeProdutos;
        private System.Windows.Forms.Label lblUnidadeServicos;
        private System.Windows.Forms.ComboBox cbUnidadeServicos;
        private System.Windows.Forms.Label lblPagoCR;
        private System.Windows.Forms.ComboBox cbPagoCR;
        private System.Windows.Forms.Label lblEmpresaCR;
        private System.Windows.Forms.ComboBox cbEmpresaCR;
        private System.Windows.Forms.Label lblEmissaoCR;
        private System.Windows.Forms.DateTimePicker dtInicioEmissaoCR;
        private System.Windows.Forms.DateTimePicker dtFimEmissaoCR;
        private System.Windows.Forms.Label lblVencimentoCR;
        private System.Windows.Forms.DateTimePicker dtInicioVencimentoCR;
        private System.Windows.Forms.DateTimePicker dtFimVencimentoCR;
        private System.Windows.Forms.Label lblPagoCP;
        private System.Windows.Forms.ComboBox cbPagoCP;
        private System.Windows.Forms.Label lblEmpresaCP;
        private System.Windows.Forms.ComboBox cbEmpresaCP;
        private System.Windows.Forms.Label lblEmissaoCP;
        private System.Windows.Forms.DateTimePicker dtInicioEmissaoCP;
        private System.Windows.Forms.DateTimePicker dtFimEmissaoCP;
        private System.Windows.Forms.Label lblVencimentoCP;
        private System.Windows.Forms.DateTimePicker dtInicioVencimentoCP;
        private System.Windows.Forms.DateTimePicker dtFimVencimentoCP;
        private System.Windows.Forms.Label lblEmpresaContratos;
        private System.Windows.Forms.ComboBox cbEmpresaContratos;
        private System.Windows.Forms.Label lblFaturaLoteContratos;
        private System.Windows.Forms.ComboBox cbFaturaLoteContratos;
        public System.Windows.Forms.Button btnVoltar;
        public System.Windows.Forms.Button btnConfirmar;
    }
}
