/*
 * Console demo that points the shared connection singleton and the shared login's branch at the
 * server root and token given as arguments, before any provider is created. It then pings, prints
 * each waiting order with its items and total, and runs accept, tracking, import and a customer
 * message on the first order. It stops early when the list is null.
 */
namespace ApiZenvafenPedido.Exemplo
{
    using ApiZenvafenPedido.Entities;
    using ApiZenvafenPedido.Providers;
    using System;

    public class Program
    {
        // Uso: dotnet run --project example -- http://localhost:<porta> <token>
        public static void Main(string[] args)
        {
            ConnectionZenvafenPedidosCore.singleton.UrlBase = $"{args[0]}/wsccm_v2.php?token=";
            ConnectionZenvafenPedidosCore.singleton.UrlMesageiro = $"{args[0]}/wsMensageiro.php?token=";
            ConnectionZenvafenPedidosCore.singleton.TokenZenvafenPedido = args[1];
            Entity.Login.get.Filial = new Entity.Filial { Codigo = 1 };

            Ping ping = new PingProvider().getPing(new Ping());
            Console.WriteLine($"Ping: {ping.mensagem}");

            var pedidos = new PedidoProvider().getPedidos().pedidos;
            if (pedidos == null)
            {
                Console.WriteLine("Nenhum pedido aguardando.");
                return;
            }

            foreach (Pedido pedido in pedidos)
            {
                Console.WriteLine($"Pedido {pedido.nroPedido} de {pedido.cliente.nome}: total {pedido.getValorTotal():0.00}");
                foreach (PedidoItem item in pedido.itens)
                    Console.WriteLine($"    {item.Quantidade} x {item.Descricao} {item.ValorUnitarioMaisAdicionais:0.00}");
            }

            Pedido primeiro = pedidos[0];
            // nroPedido is a string, so 101 in the text parses to 101 and a non-numeric value
            // throws FormatException.
            int nroPedido = int.Parse(primeiro.nroPedido);

            // With only pedido set, the provider tests show that the defaults accept the order and
            // set its tracking status to 5.
            Console.WriteLine($"Aceite: {new StatusPedidoProvider().postStatusPedido(new StatusPedido { pedido = nroPedido })}");
            Console.WriteLine($"Acompanhamento: {new StatusAcompanhamentoProvider().postStatusAcompanhamento(new StatusAcompanhamento { pedido = nroPedido })}");
            Console.WriteLine($"Importação: {new PedidoProvider().importPedido(nroPedido)}");

            var resposta = new MensageiroProvider().send(Entity.Login.get.Filial.Codigo, int.Parse(primeiro.cliente.codigo), "Seu pedido está pronto!");
            Console.WriteLine($"Mensagem: {resposta.status} {resposta.msg}");
        }
    }
}
