/*
 * Abstract base that adds nothing to ModelBaseZenvafenPedidos except preventing direct
 * construction.
 */
namespace ApiZenvafenPedido.Entities
{
    public abstract class BaseEntity : ModelBaseZenvafenPedidos
    {
        protected BaseEntity()
        {
        }
    }
}
