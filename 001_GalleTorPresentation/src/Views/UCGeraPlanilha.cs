/*
 * Drives the last step of an export, where the user picks a destination folder and optional unit
 * and company filters, then generates the spreadsheets. On load it sets which filter controls show
 * from the system and template chosen on another screen, fills the path from saved settings or the
 * registry, and starts the unit lookup. Picking a unit starts a company lookup. The generate click
 * checks the company choice, validates this screen, the export screen and the connection screen in
 * that order, and only then shows the loading view and calls GerarPlanilhas. The chosen path is
 * saved whether the run succeeds, fails or is cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalleTor.Domain.Enums;
using GalleTor.Domain.Models;
using GalleTor.Presentation.Controllers;
using GalleTor.Shared.Utils;

namespace GalleTor.Presentation.Views;

public class UCGeraPlanilha : UserControl
{
    private readonly Controller _controller;
    private IContainer components;
    public Button btnGerarPlanilha;
    private Label lblDestinoPlanilha;
    private TextBox txtDestinoPlanilha;
    public Button btnLocalArquivo;
    public Button btnVoltar;
    private ComboBox cbUnidades;
    private Label lblUnidade;
    private GroupBox gpFiltros;
    private Label lblFiltros;
    public Button btnFilters;
    private Label lblEmpresa;
    private ComboBox cbEmpresas;
    /// <summary>
    /// Set from cbEmpresas on each generate click, "0" when nothing is chosen, and passed to
    /// GerarPlanilhas.
    /// </summary>
    private string _empresa = string.Empty;
    /// <summary>
    /// Both client codes stay empty unless the constructor gets both as non-empty values.
    /// </summary>
    private readonly string _codClienteNaoContribuinteOmie = string.Empty;
    private readonly string _codClienteContribuinteOmie = string.Empty;

    public UCGeraPlanilha(Controller controller, string codClienteNaoContribuinteOmie = "",
        string codClienteContribuinteOmie = "")
    {
        InitializeComponent();
        _controller = controller;

        if (!string.IsNullOrEmpty(codClienteNaoContribuinteOmie) && !string.IsNullOrEmpty(codClienteContribuinteOmie))
        {
            _codClienteNaoContribuinteOmie = codClienteNaoContribuinteOmie;
            _codClienteContribuinteOmie = codClienteContribuinteOmie;
        }
    }

    /// <summary>
    /// Returns the raw text box value; IniciarExportacao trims it before use.
    /// </summary>
    public string PastaDestino => txtDestinoPlanilha.Text;

    /// <summary>
    /// Checks run in order and stop at the first failure: empty path, then a folder that can't be
    /// found or reached, then a missing unit for the Service system with the Service template.
    /// </summary>
    public void ValidaEtapas()
    {
        if (string.IsNullOrWhiteSpace(txtDestinoPlanilha.Text))
        {
            // Each validation failure calls ExibirGeraPlanilha, with this screen's client codes,
            // before throwing. The click handler's catch shows the message.
            _controller.Layout.ExibirGeraPlanilha(_codClienteNaoContribuinteOmie, _codClienteContribuinteOmie);
            throw new Exception("É obrigatório que seja informado o caminho de destino do Sistema")
                { Source = "ValidaEtapa" };
        }

        if (!Funcoes.ExisteDiretorio(txtDestinoPlanilha.Text))
        {
            _controller.Layout.ExibirGeraPlanilha(_codClienteNaoContribuinteOmie, _codClienteContribuinteOmie);
            throw new Exception("O diretório de destino da planilha não foi localizado ou não pode ser acessado")
                { Source = "ValidaEtapa" };
        }

        var sistema = _controller.Layout.ViewDadosExportacao.Sistema;
        var templateExportacao = _controller.Layout.ViewDadosExportacao.Template;
        // A null SelectedValue counts as "0", so having no unit selected fails the same way as
        // choosing the "0" entry.
        if (sistema.Equals(SistemaEnum.Service)
            && templateExportacao.Equals(TemplateEnum.Service)
            && (cbUnidades.SelectedValue?.ToString() ?? "0") == "0")
        {
            _controller.Layout.ExibirGeraPlanilha(_codClienteNaoContribuinteOmie, _codClienteContribuinteOmie);
            throw new Exception("É obrigatório que seja informado o filtro da Unidade")
                { Source = "ValidaEtapa" };
        }
    }

    /// <summary>
    /// Runs as async void from Load, so Load returns before the units arrive.
    /// </summary>
    private async void CarregarListaModulos()
    {
        if (_controller.Layout.ViewDadosExportacao.Sistema == SistemaEnum.Selecione) return;

        var sistema = _controller.Layout.ViewDadosExportacao.Sistema;
        var templateExportacao = _controller.Layout.ViewDadosExportacao.Template;
        if (sistema.Equals(SistemaEnum.Service)
            && templateExportacao.Equals(TemplateEnum.Service))
        {
            gpFiltros.Visible = true;
            lblFiltros.Visible = true;
            // Clear and disable the list while the units load, so an old entry can't be picked
            // during the await. A failed lookup is shown here, since it can't reach Load's catch.
            cbUnidades.DataSource = null;
            cbUnidades.Enabled = false;
            try
            {
                cbUnidades.DataSource = await _controller.BuscarUnidadesService();
                cbUnidades.ValueMember = "CodUnidade";
                cbUnidades.DisplayMember = "UnidadeDescreve";
            }
            catch (Exception exception)
            {
                Alert.Erro(exception.Message);
            }
            // Re-enabled even after a failed lookup, leaving an empty list.
            cbUnidades.Enabled = true;
            cbEmpresas.DataSource = null;
        }
        else
        {
            gpFiltros.Visible = false;
        }
    }

    /// <summary>
    /// A saved path wins; otherwise the value under the current user's Explorer Shell Folders key
    /// is used, and an empty string when the key or value is absent.
    /// </summary>
    private void CarregarCaminhoDestino()
    {
        var settings = new Properties.Settings();
        var caminho = settings.CaminhoPlanilha;

        if (string.IsNullOrEmpty(caminho))
            caminho = Microsoft.Win32.Registry
                .GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders",
                    "{374DE290-123F-4565-9164-39C4925E467B}", string.Empty)?.ToString() ??
                      string.Empty;

        txtDestinoPlanilha.Text = caminho;
    }

    /// <summary>
    /// Exceptions from the other screens' validation or from GerarPlanilhas propagate to
    /// GerarPlanilha_Click, which reports them.
    /// </summary>
    private async Task IniciarExportacao()
    {
        _controller.Layout.ViewDadosExportacao.ValidaEtapa();
        if (!_controller.Layout.ViewDadosExportacao.Sistema.IsAPI()) await _controller.Layout.ViewConexao.ValidaEtapa();

        var destino = txtDestinoPlanilha.Text.Trim();
        // No unit selected gives "0", the same default ValidaEtapas uses.
        var codigoUnidade = cbUnidades?.SelectedValue?.ToString() ?? "0";

        var sistema = _controller.Layout.ViewDadosExportacao.Sistema;
        var templateExportacao = _controller.Layout.ViewDadosExportacao.Template;
        var modulos = _controller.Layout.ViewDadosExportacao.ModulosSelecionados;
        // API systems skip the connection screen, so they get an empty DadosConexao and their
        // connection is never validated.
        var dadosConexao = !sistema.IsAPI()
            ? _controller.Layout.ViewConexao.ObterDadosConexao()
            : new DadosConexao();
        var unificarCadastros = _controller.Layout.ViewDadosExportacao.UnificarCadastros;

        // The loading view appears only after every validation has passed, so a validation error
        // leaves the user on the current screen.
        var progressReport = _controller.Layout.ExibirLoading();

        await _controller.GerarPlanilhas(codigoUnidade, _empresa, destino, sistema, templateExportacao,
            modulos, dadosConexao, progressReport, unificarCadastros, _codClienteNaoContribuinteOmie,
            _codClienteContribuinteOmie);

        // Re-enables the loading view's buttons only after GerarPlanilhas returns normally.
        _controller.Layout.ViewLoading.ControleBotoes(true);
        Alert.Informacao("A planilha foi gravada com sucesso");
    }

    private void UCGeraPlanilha_Load(object sender, EventArgs e)
    {
        try
        {
            var sistema = _controller.Layout.ViewDadosExportacao.Sistema;
            var templateExportacao = _controller.Layout.ViewDadosExportacao.Template;
            // With the EuGestor template and no filters chosen yet, generation stays disabled until
            // btnFilters_Click enables it.
            if (sistema == SistemaEnum.Service
                && templateExportacao == TemplateEnum.EuGestor
                && _controller.FiltrosEG == null)
            {
                btnGerarPlanilha.Enabled = false;
                gpFiltros.Enabled = false;
                gpFiltros.Visible = false;
                btnFilters.Enabled = true;
                btnFilters.Visible = true;
            }
            else
            {
                gpFiltros.Visible = true;
                gpFiltros.Enabled = true;
                btnFilters.Visible = false;
                btnFilters.Enabled = false;
            }

            CarregarCaminhoDestino();
            CarregarListaModulos();
            // Replaces the designer's fixed button color with the controller's primary color.
            btnGerarPlanilha.BackColor = _controller.ObterCorPrimaria();
        }
        catch (Exception exception)
        {
            Alert.Erro(exception.Message);
        }
    }

    private async void GerarPlanilha_Click(object sender, EventArgs e)
    {
        try
        {
            // For example, a company value of "7" asks for confirmation, and answering no returns
            // at once without validating. A value of "0" or "-1" skips the question.
            _empresa = cbEmpresas?.SelectedValue?.ToString() ?? "0";
            if (_empresa is not ("0" or "-1") &&
                !Alert.QuestaoSimNao(
                    "ATENÇÃO! \r\n\r\nAo selecionar a empresa, será afetado a consulta de Clientes, Contatos, ContasReceber, ContasPagar, ServiçosMensais, ProdutosInstalados, Chaves e Veículos. \r\n\r\nCaso o cliente não tenha empresa de faturamento cadastrado, não será listado na exportação. \r\n\r\nDeseja continuar?"))
                return;


            ValidaEtapas();
            await IniciarExportacao();
        }
        catch (Exception exception)
        {
            Alert.Erro(exception.Message);
            // The loading view may not exist yet when validation fails before IniciarExportacao
            // shows it, hence the null check.
            _controller.Layout.ViewLoading?.ExibirErro(exception.Message);
        }
        finally
        {
            // Runs after a cancel, a failure or a success, so Load shows this folder the next
            // time.
            SaveCaminhoSettings(txtDestinoPlanilha.Text);
        }
    }

    private void LocalArquivo_Click(object sender, EventArgs e)
    {
        using var dialog = new FolderBrowserDialog();
        dialog.Description = "Destino da planilha padrão";

        // The text box is read-only, so this dialog is the only way to change the path after load.
        if (dialog.ShowDialog() == DialogResult.OK) txtDestinoPlanilha.Text = dialog.SelectedPath;
    }

    private void Voltar_Click(object sender, EventArgs e)
    {
        _controller.Layout.ExibirConexao();
    }

    private void btnFilters_Click(object sender, EventArgs e)
    {
        _controller.Layout.ExibirFiltrosEuGestor();
        // Enables generation once the filter screen has been opened, without checking what was
        // chosen there.
        btnGerarPlanilha.Enabled = true;
    }

    /// <summary>
    /// Persists the path to user settings, which CarregarCaminhoDestino reads back.
    /// </summary>
    private void SaveCaminhoSettings(string caminho)
    {
        var settings = new Properties.Settings();
        settings.CaminhoPlanilha = caminho;
        settings.Save();
    }

    /// <summary>
    /// The company list is cleared and disabled first, so it stays empty whenever no lookup runs.
    /// </summary>
    private async void cbUnidades_SelectedIndexChanged(object sender, EventArgs e)
    {
        cbEmpresas.DataSource = null;
        cbEmpresas.Enabled = false;

        // A failed parse leaves codigo at 0. For example, a unit value of "12" looks up companies
        // for "12", while "0", "-1" or unparsable text skips the lookup.
        long.TryParse(cbUnidades?.SelectedValue?.ToString(), out var codigo);
        if (codigo != -1 && codigo != 0)
        {
            var empresas = await _controller.BuscarEmpresasService(codigo.ToString());
            // A unit chosen during the await has its own lookup: this older list is dropped.
            if (!long.TryParse(cbUnidades?.SelectedValue?.ToString(), out var atual) || atual != codigo) return;
            cbEmpresas.DataSource = empresas;
            cbEmpresas.ValueMember = "CodEmpresa";
            cbEmpresas.DisplayMember = "EmpresaDescreve";
            cbEmpresas.Enabled = true;
            cbEmpresas.Refresh();
        }
    }

    /// <summary>
    /// Disposes the designer container along with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the events. The unit and company lists sit inside gpFiltros, the
    /// company list starts disabled and lblFiltros starts hidden until CarregarListaModulos shows
    /// them.
    /// </summary>
    private void InitializeComponent()
    {
        btnGerarPlanilha = new Button();
        lblDestinoPlanilha = new Label();
        txtDestinoPlanilha = new TextBox();
        cbUnidades = new ComboBox();
        lblUnidade = new Label();
        gpFiltros = new GroupBox();
        lblEmpresa = new Label();
        cbEmpresas = new ComboBox();
        lblFiltros = new Label();
        btnFilters = new Button();
        btnVoltar = new Button();
        btnLocalArquivo = new Button();
        gpFiltros.SuspendLayout();
        SuspendLayout();
        // 
        // btnGerarPlanilha
        // 
        btnGerarPlanilha.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnGerarPlanilha.BackColor = Color.FromArgb(91, 0, 156);
        btnGerarPlanilha.Cursor = Cursors.Hand;
        btnGerarPlanilha.FlatAppearance.BorderSize = 0;
        btnGerarPlanilha.FlatAppearance.MouseDownBackColor = Color.FromArgb(91, 0, 176);
        btnGerarPlanilha.FlatAppearance.MouseOverBackColor = Color.FromArgb(91, 0, 176);
        btnGerarPlanilha.FlatStyle = FlatStyle.Flat;
        btnGerarPlanilha.ForeColor = Color.WhiteSmoke;
        btnGerarPlanilha.ImageAlign = ContentAlignment.MiddleRight;
        btnGerarPlanilha.Location = new Point(301, 259);
        btnGerarPlanilha.Margin = new Padding(3, 8, 24, 24);
        btnGerarPlanilha.Name = "btnGerarPlanilha";
        btnGerarPlanilha.Padding = new Padding(0, 0, 8, 0);
        btnGerarPlanilha.Size = new Size(160, 36);
        btnGerarPlanilha.TabIndex = 54;
        btnGerarPlanilha.Text = "Gerar Planilha";
        btnGerarPlanilha.UseVisualStyleBackColor = false;
        btnGerarPlanilha.Click += GerarPlanilha_Click;
        // 
        // lblDestinoPlanilha
        // 
        lblDestinoPlanilha.AutoSize = true;
        lblDestinoPlanilha.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
        lblDestinoPlanilha.ForeColor = Color.FromArgb(64, 64, 64);
        lblDestinoPlanilha.Location = new Point(23, 27);
        lblDestinoPlanilha.Margin = new Padding(31, 17, 5, 0);
        lblDestinoPlanilha.Name = "lblDestinoPlanilha";
        lblDestinoPlanilha.Size = new Size(148, 21);
        lblDestinoPlanilha.TabIndex = 56;
        lblDestinoPlanilha.Text = "Destino da planilha";
        // 
        // txtDestinoPlanilha
        // 
        txtDestinoPlanilha.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtDestinoPlanilha.ForeColor = Color.FromArgb(64, 64, 64);
        txtDestinoPlanilha.Location = new Point(28, 52);
        txtDestinoPlanilha.Margin = new Padding(4);
        txtDestinoPlanilha.Name = "txtDestinoPlanilha";
        txtDestinoPlanilha.ReadOnly = true;
        txtDestinoPlanilha.Size = new Size(401, 29);
        txtDestinoPlanilha.TabIndex = 57;
        // 
        // cbUnidades
        // 
        cbUnidades.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cbUnidades.Cursor = Cursors.Hand;
        cbUnidades.DropDownStyle = ComboBoxStyle.DropDownList;
        cbUnidades.FormattingEnabled = true;
        cbUnidades.Location = new Point(24, 47);
        cbUnidades.Margin = new Padding(3, 24, 3, 3);
        cbUnidades.Name = "cbUnidades";
        cbUnidades.Size = new Size(386, 29);
        cbUnidades.TabIndex = 68;
        cbUnidades.SelectedIndexChanged += cbUnidades_SelectedIndexChanged;
        // 
        // lblUnidade
        // 
        lblUnidade.AutoSize = true;
        lblUnidade.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
        lblUnidade.ForeColor = Color.FromArgb(64, 64, 64);
        lblUnidade.Location = new Point(20, 21);
        lblUnidade.Margin = new Padding(24, 24, 5, 0);
        lblUnidade.Name = "lblUnidade";
        lblUnidade.Size = new Size(71, 21);
        lblUnidade.TabIndex = 67;
        lblUnidade.Text = "Unidade";
        // 
        // gpFiltros
        // 
        gpFiltros.Controls.Add(lblEmpresa);
        gpFiltros.Controls.Add(cbEmpresas);
        gpFiltros.Controls.Add(lblUnidade);
        gpFiltros.Controls.Add(cbUnidades);
        gpFiltros.Location = new Point(28, 100);
        gpFiltros.Margin = new Padding(0);
        gpFiltros.Name = "gpFiltros";
        gpFiltros.Padding = new Padding(0);
        gpFiltros.Size = new Size(433, 151);
        gpFiltros.TabIndex = 69;
        gpFiltros.TabStop = false;
        // 
        // lblEmpresa
        // 
        lblEmpresa.AutoSize = true;
        lblEmpresa.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
        lblEmpresa.ForeColor = Color.FromArgb(64, 64, 64);
        lblEmpresa.Location = new Point(24, 91);
        lblEmpresa.Margin = new Padding(24, 24, 5, 0);
        lblEmpresa.Name = "lblEmpresa";
        lblEmpresa.Size = new Size(72, 21);
        lblEmpresa.TabIndex = 70;
        lblEmpresa.Text = "Empresa";
        // 
        // cbEmpresas
        // 
        cbEmpresas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        cbEmpresas.Cursor = Cursors.Hand;
        cbEmpresas.DropDownStyle = ComboBoxStyle.DropDownList;
        cbEmpresas.Enabled = false;
        cbEmpresas.FormattingEnabled = true;
        cbEmpresas.Location = new Point(24, 114);
        cbEmpresas.Margin = new Padding(3, 24, 3, 3);
        cbEmpresas.Name = "cbEmpresas";
        cbEmpresas.Size = new Size(386, 29);
        cbEmpresas.TabIndex = 69;
        // 
        // lblFiltros
        // 
        lblFiltros.BackColor = Color.FromArgb(91, 0, 156);
        lblFiltros.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblFiltros.ForeColor = Color.WhiteSmoke;
        lblFiltros.Location = new Point(297, 85);
        lblFiltros.Margin = new Padding(24, 24, 5, 0);
        lblFiltros.Name = "lblFiltros";
        lblFiltros.Size = new Size(132, 25);
        lblFiltros.TabIndex = 69;
        lblFiltros.Text = "Filtros";
        lblFiltros.TextAlign = ContentAlignment.MiddleCenter;
        lblFiltros.Visible = false;
        // 
        // btnFilters
        // 
        btnFilters.BackColor = Color.FromArgb(91, 0, 156);
        btnFilters.Cursor = Cursors.Hand;
        btnFilters.FlatAppearance.BorderSize = 0;
        btnFilters.FlatAppearance.MouseDownBackColor = Color.FromArgb(91, 0, 176);
        btnFilters.FlatAppearance.MouseOverBackColor = Color.FromArgb(91, 0, 176);
        btnFilters.FlatStyle = FlatStyle.Flat;
        btnFilters.ForeColor = Color.WhiteSmoke;
        btnFilters.ImageAlign = ContentAlignment.MiddleRight;
        btnFilters.Location = new Point(162, 98);
        btnFilters.Margin = new Padding(3, 8, 24, 24);
        btnFilters.Name = "btnFilters";
        btnFilters.Padding = new Padding(0, 0, 8, 0);
        btnFilters.Size = new Size(160, 36);
        btnFilters.TabIndex = 70;
        btnFilters.Text = "Filtros";
        btnFilters.UseVisualStyleBackColor = false;
        btnFilters.Click += btnFilters_Click;
        // 
        // btnVoltar
        // 
        btnVoltar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnVoltar.Cursor = Cursors.Hand;
        btnVoltar.FlatAppearance.BorderSize = 0;
        btnVoltar.FlatAppearance.MouseDownBackColor = Color.Transparent;
        btnVoltar.FlatAppearance.MouseOverBackColor = Color.Transparent;
        btnVoltar.FlatStyle = FlatStyle.Flat;
        btnVoltar.Font = new Font("Segoe UI", 12F, FontStyle.Underline, GraphicsUnit.Point, 0);
        btnVoltar.ForeColor = Color.FromArgb(64, 64, 64);
        btnVoltar.Image = Properties.Resources.icons8_chevron_esquerda_18;
        btnVoltar.ImageAlign = ContentAlignment.MiddleLeft;
        btnVoltar.Location = new Point(27, 259);
        btnVoltar.Margin = new Padding(24, 24, 3, 3);
        btnVoltar.Name = "btnVoltar";
        btnVoltar.Padding = new Padding(30, 0, 8, 0);
        btnVoltar.Size = new Size(160, 36);
        btnVoltar.TabIndex = 66;
        btnVoltar.Text = "Voltar";
        btnVoltar.UseVisualStyleBackColor = true;
        btnVoltar.Click += Voltar_Click;
        // 
        // btnLocalArquivo
        // 
        btnLocalArquivo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnLocalArquivo.BackColor = Color.Transparent;
        btnLocalArquivo.Cursor = Cursors.Hand;
        btnLocalArquivo.FlatAppearance.BorderSize = 0;
        btnLocalArquivo.FlatAppearance.MouseDownBackColor = Color.Transparent;
        btnLocalArquivo.FlatAppearance.MouseOverBackColor = Color.Transparent;
        btnLocalArquivo.FlatStyle = FlatStyle.Flat;
        btnLocalArquivo.ForeColor = Color.FromArgb(64, 64, 64);
        btnLocalArquivo.Image = Properties.Resources.icons8_pasta_18;
        btnLocalArquivo.ImageAlign = ContentAlignment.MiddleRight;
        btnLocalArquivo.Location = new Point(436, 53);
        btnLocalArquivo.Margin = new Padding(3, 8, 24, 3);
        btnLocalArquivo.Name = "btnLocalArquivo";
        btnLocalArquivo.Size = new Size(28, 28);
        btnLocalArquivo.TabIndex = 65;
        btnLocalArquivo.UseVisualStyleBackColor = false;
        btnLocalArquivo.Click += LocalArquivo_Click;
        // 
        // UCGeraPlanilha
        // 
        AutoScaleDimensions = new SizeF(9F, 21F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(btnFilters);
        Controls.Add(lblFiltros);
        Controls.Add(gpFiltros);
        Controls.Add(btnVoltar);
        Controls.Add(btnLocalArquivo);
        Controls.Add(txtDestinoPlanilha);
        Controls.Add(btnGerarPlanilha);
        Controls.Add(lblDestinoPlanilha);
        Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Margin = new Padding(4, 5, 4, 5);
        Name = "UCGeraPlanilha";
        Size = new Size(488, 319);
        Load += UCGeraPlanilha_Load;
        gpFiltros.ResumeLayout(false);
        gpFiltros.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
