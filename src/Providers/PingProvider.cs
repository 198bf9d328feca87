/*
 * Sends a Ping's funcao, codFilial and primeiraVerificacao values as unescaped query parameters
 * and reads the JSON reply into a new Ping, or returns null on 404.
 */
namespace ApiZenvafenPedido.Providers
{
    using ApiZenvafenPedido.Entities;
    using System.Text;

    public class PingProvider : Api
    {
        public Ping getPing(Ping ping)
        {
            StringBuilder requestUri = new StringBuilder(getUrl());

            adduri(requestUri, "funcao", ping.funcao.ToString());
            adduri(requestUri, "codFilial", ping.codFilial.ToString());
            adduri(requestUri, "primeiraVerificacao", ping.primeiraVerificacao.ToString());

            return requestJson<Ping>(requestUri);
        }
    }
}
