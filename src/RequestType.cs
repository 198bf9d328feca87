using ApiZenvafenPedido.Entities;

namespace ApiZenvafenPedido
{
    public enum RequestType
    {
        Json,
        Xml
    }
}
