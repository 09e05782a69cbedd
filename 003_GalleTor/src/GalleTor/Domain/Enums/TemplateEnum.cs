namespace GalleTor.Domain.Enums
{
    /// <summary>
    /// Template choices with implicit values: Selecione is 0, so reordering members changes their
    /// numbers.
    /// </summary>
    public enum TemplateEnum
    {
        Selecione,
        Service,
        EuGestor,
        ImportarTemplate
    }
}
