/*
 * Posts a tracking update using the constant funcao name plus the object's pedido and valor as
 * query parameters, and returns the raw response text; any status that is not accepted throws
 * ApiRequestException.
 */
namespace ApiZenvafenPedido.Providers
{
    using ApiZenvafenPedido.Entities;
    using System.Text;

    public class StatusAcompanhamentoProvider : Api
    {
        public string postStatusAcompanhamento(StatusAcompanhamento acompanhamento)
        {
            StringBuilder requestUri = new StringBuilder(getUrl());

            adduri(requestUri, "funcao", StatusAcompanhamento.funcao);
            adduri(requestUri, "pedido", acompanhamento.pedido.ToString());
            adduri(requestUri, "valor", acompanhamento.valor.ToString());

            return requestPost<StatusAcompanhamento>(requestUri);
        }
    }
}
