/*
 * Holds a branch's numeric code; the shared Login keeps one.
 */
namespace Entity
{
    public class Filial
    {
        public int Codigo { get; set; }
    }
}
