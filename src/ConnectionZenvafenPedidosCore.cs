/*
 * Holds one shared, mutable set of endpoint settings that every request reads at call time, so
 * changing a property affects the next request. The instance is created on the first access of
 * singleton. resetConnection restores the same defaults the constructor sets: two base URLs ending
 * in a token= parameter, and an empty token.
 */
namespace ApiZenvafenPedido
{
    public class ConnectionZenvafenPedidosCore
    {
        private static ConnectionZenvafenPedidosCore instance;

        public string UrlBase { get; set; }
        public string UrlMesageiro { get; set; }
        public string TokenZenvafenPedido { get; set; }

        private ConnectionZenvafenPedidosCore()
        {
            UrlBase = "https://api.orders.example/wsccm_v2.php?token=";
            UrlMesageiro = "https://api.orders.example/wsMensageiro.php?token=";
            TokenZenvafenPedido = string.Empty;
        }

        public static ConnectionZenvafenPedidosCore singleton
        {
            get
            {
                if (instance == null)
                    instance = new ConnectionZenvafenPedidosCore();

                return instance;
            }
        }

        public void resetConnection()
        {
            UrlBase = "https://api.orders.example/wsccm_v2.php?token=";
            UrlMesageiro = "https://api.orders.example/wsMensageiro.php?token=";
            TokenZenvafenPedido = string.Empty;
        }
    }
}
