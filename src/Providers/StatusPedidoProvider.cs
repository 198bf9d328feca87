/*
 * Posts an accept or reject call for an order and returns the resultado field of the JSON reply;
 * if the body deserializes to null, reading resultado throws NullReferenceException.
 */
namespace ApiZenvafenPedido.Providers
{
    using ApiZenvafenPedido.Entities;
    using System.Text;

    public class StatusPedidoProvider : Api
    {
        public string postStatusPedido(StatusPedido status)
        {
            StringBuilder requestUri = new StringBuilder(getUrl());

            adduri(requestUri, "funcao", status.funcao.ToString());
            adduri(requestUri, "pedido", status.pedido.ToString());

            return requestPostJson<StatusPedido>(requestUri).resultado;
        }
    }
}
