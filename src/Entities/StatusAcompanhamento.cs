/*
 * Tracking-status update for an order; StatusAcompanhamentoProvider sends the fixed funcao
 * constant together with pedido and valor.
 */
namespace ApiZenvafenPedido.Entities
{
    using Util.Extensions;

    public class StatusAcompanhamento : BaseResponse
    {
        public const string funcao = "updateStatus";

        public int pedido { get; set; }

        public int valor { get; set; }

        public string mensagem { get; set; }

        public StatusAcompanhamento()
        {
            pedido = 0;
            // Defaults to PEDIDO_PRONTO, stored as its enum number 5 after conversion with toInt.
            valor = VALOR_STATUS.PEDIDO_PRONTO.toInt();
            mensagem = string.Empty;
        }

        public enum VALOR_STATUS
        {
            PEDIDO_PRONTO = 5,
            PEDIDO_ENTREGUE = 6
        }
    }
}
