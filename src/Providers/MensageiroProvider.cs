/*
 * Sends a text message for a branch and a customer through the messenger endpoint. The text is
 * UTF-8 encoded, then Base64 encoded, then URL-escaped, because Base64 output can contain +, / and
 * =, which would be misread in a query string. A 404 from the service comes back as null.
 */
namespace ApiZenvafenPedido.Providers
{
    using ApiZenvafenPedido.Response;
    using System;
    using System.Text;

    public class MensageiroProvider : Api
    {
        public MensageiroResponse send(int filial, int codigoClientePedido, string msg)
        {
            byte[] utf8Bytes = Encoding.UTF8.GetBytes(msg);
            string msgMensageiro = Convert.ToBase64String(utf8Bytes);

            StringBuilder requestUri = new StringBuilder($"{ConnectionZenvafenPedidosCore.singleton.UrlMesageiro}{ConnectionZenvafenPedidosCore.singleton.TokenZenvafenPedido}");

            adduri(requestUri, "codFilial", filial.ToString());
            adduri(requestUri, "codCliente", codigoClientePedido.ToString());
            adduri(requestUri, "msg", Uri.EscapeDataString(msgMensageiro));

            return requestJson<MensageiroResponse>(requestUri);
        }
    }
}
