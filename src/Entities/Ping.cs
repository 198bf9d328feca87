/*
 * Holds the data for a ping request. The constructor defaults it to the logged-in user's branch,
 * an active ping and an empty message. The function text comes from FUNCAO.ACTIVE_PING through
 * toStringDescription.
 */
using System;
using Util.Extensions;

namespace ApiZenvafenPedido.Entities
{
    public class Ping : BaseResponse
    {
        /// <summary>
        /// Set once from the shared connection singleton when the class is first used, so later
        /// changes to UrlBase are not picked up.
        /// </summary>
        public static string pingUri = ConnectionZenvafenPedidosCore.singleton.UrlBase;
        
        public Int32 codFilial { get; set; }
        public Int32 primeiraVerificacao { get; set; }
        public String funcao { get; set; }

       
        public String mensagem { get; set; }

        public enum FUNCAO
        {
            [System.ComponentModel.Description("passivePing")]
            PASSIVE_PING = 1,
            [System.ComponentModel.Description("activePing")]
            ACTIVE_PING = 2
        }

        public Ping()
        {
            // The branch code is read from the current login when the object is built.
            codFilial = Entity.Login.@get.Filial.Codigo;
            primeiraVerificacao = 0;
            funcao = FUNCAO.ACTIVE_PING.toStringDescription();
            mensagem = String.Empty;
        }
        
    }
}
