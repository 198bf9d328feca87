/*
 * Fetches orders as an XML pedidos document and posts an import request carrying an order number.
 * getPedidos returns null on 404. importPedido returns the raw response text and throws on any
 * status that is not accepted.
 */
namespace ApiZenvafenPedido.Providers
{
    using ApiZenvafenPedido.Response;
    using System.Text;

    public class PedidoProvider : Api
    {
        public PedidoResponse getPedidos()
        {
            StringBuilder requestUri = new StringBuilder(getUrl());

            return requestXml<PedidoResponse>(requestUri);
        }

        public string importPedido(int nroPedido)
        {
            StringBuilder requestUri = new StringBuilder(getUrl());

            adduri(requestUri, "import", nroPedido.ToString());

            return requestPost<PedidoResponse>(requestUri);
        }
    }
}
