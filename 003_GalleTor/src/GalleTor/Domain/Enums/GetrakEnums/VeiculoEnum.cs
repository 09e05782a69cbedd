/*
 * Vehicle kinds with explicit values 50 through 53, so adding or reordering members keeps these
 * numbers unchanged.
 */
namespace GalleTor.Domain.Enums.GetrakEnums
{
    public enum VeiculoEnum
    {
        Carro = 50,
        Caminhao = 51,
        Onibus = 52,
        Moto = 53
    }
}
