namespace GalleTor.Domain.Enums
{
    /// <summary>
    /// Source systems to pick from, with implicit values: Selecione is 0 and each later member's
    /// number depends on its position.
    /// </summary>
    public enum SistemaEnum
    {
        Selecione,
        Service,
        EuGestor,
        OnClick,
        Planas,
        Getrak,
        Iris,
        N1,
        Omie,
        Sti3,
        Fulltrack,
        Cronos
    }
}
