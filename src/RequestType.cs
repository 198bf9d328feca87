/*
 * Chooses whether a request body is sent as JSON or XML.
 */
namespace ApiZenvafenPedido
{
    public enum RequestType
    {
        Json,
        Xml
    }
}
