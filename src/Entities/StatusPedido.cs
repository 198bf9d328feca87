/*
 * Accept-or-reject request for an order, plus the resultado field of the reply.
 * StatusPedidoProvider sends funcao and pedido and returns resultado from the deserialized
 * response.
 */
namespace ApiZenvafenPedido.Entities
{
    using System.ComponentModel;
    using Util.Extensions;

    public class StatusPedido : BaseResponse
    {
        public string funcao { get; set; }
        public int pedido { get; set; }
        public string msg { get; set; }
        public string resultado { get; set; }

        public StatusPedido()
        {
            // Defaults to the ACEITAR_PEDIDO member passed through toStringDescription; the
            // Description attributes below carry the texts aceitarPedido and recusarPedido.
            funcao = FUNCAO_STATUS_PEDIDO.ACEITAR_PEDIDO.toStringDescription();
            pedido = 0;
            msg = resultado = string.Empty;
        }

        public enum FUNCAO_STATUS_PEDIDO
        {
            [Description("aceitarPedido")]
            ACEITAR_PEDIDO = 1,

            [Description("recusarPedido")]
            RECUSAR_PEDIDO = 2
        }
    }
}
