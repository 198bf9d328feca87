// Stand-in of the remote orders web service (wsccm_v2.php and wsMensageiro.php) for this machine:
// it listens on localhost only. Usage: ZenvafenPedidosStub <port> <token> [orders file]
namespace ZenvafenPedidosStub
{
    using System;
    using System.IO;
    using System.Threading;

    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Uso: ZenvafenPedidosStub <porta> <token> [arquivo de pedidos]");
                Environment.Exit(2);
            }

            string arquivo = args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "pedidos.xml");

            var servico = new ServicoPedidos(int.Parse(args[0]), args[1], arquivo);
            servico.iniciar();

            Console.WriteLine($"Serviço de pedidos em http://localhost:{args[0]}/ (Ctrl+C encerra)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
