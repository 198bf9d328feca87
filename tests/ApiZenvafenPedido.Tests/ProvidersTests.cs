/*
 * Runs the library's providers over HTTP against an in-process ServicoPedidos on a free loopback
 * port. xUnit builds a new instance per test, so each test gets its own stub with pedidos.xml
 * freshly loaded and nothing imported, and Dispose closes it and resets the shared connection.
 * Tests may therefore import orders or change their status without affecting each other; the
 * shared Login is not reset.
 */
namespace ApiZenvafenPedido.Tests
{
    using ApiZenvafenPedido.Entities;
    using ApiZenvafenPedido.Providers;
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using Util.Extensions;
    using Xunit;
    using ZenvafenPedidosStub;

    // One class, so that the tests that point the shared singleton at a stand-in never run in parallel.
    public class ProvidersTests : IDisposable
    {
        /// <summary>
        /// The only token the stub accepts; errosDoServicoViramApiRequestException swaps it out to
        /// get 401 answers.
        /// </summary>
        private const string TOKEN = "token-de-teste";
        private readonly ServicoPedidos servico;

        public ProvidersTests()
        {
            // Port 0 makes the OS pick a free loopback port; the listener is stopped so the stub
            // can bind that number.
            var porta = new TcpListener(IPAddress.Loopback, 0);
            porta.Start();
            int numero = ((IPEndPoint)porta.LocalEndpoint).Port;
            porta.Stop();

            servico = new ServicoPedidos(numero, TOKEN, Path.Combine(AppContext.BaseDirectory, "pedidos.xml"));
            servico.iniciar();

            ConnectionZenvafenPedidosCore.singleton.UrlBase = $"http://localhost:{numero}/wsccm_v2.php?token=";
            ConnectionZenvafenPedidosCore.singleton.UrlMesageiro = $"http://localhost:{numero}/wsMensageiro.php?token=";
            ConnectionZenvafenPedidosCore.singleton.TokenZenvafenPedido = TOKEN;
        }

        public void Dispose()
        {
            servico.Dispose();
            ConnectionZenvafenPedidosCore.singleton.resetConnection();
        }

        /// <summary>
        /// Fetches the whole list again and picks one order; Single throws when that number is
        /// missing, as it is after an import.
        /// </summary>
        private static Pedido buscar(string nroPedido)
        {
            return new PedidoProvider().getPedidos().pedidos.Single(p => p.nroPedido == nroPedido);
        }

        [Fact]
        public void getPedidosListaPedidosComClientesItensEBrindes()
        {
            var pedidos = new PedidoProvider().getPedidos().pedidos;

            Assert.Equal(new[] { "101", "102", "201" }, pedidos.Select(p => p.nroPedido));
            Assert.Equal("Maria Souza", pedidos[0].cliente.nome);
            Assert.Equal(46.00m, pedidos[0].itens[0].ValorUnitarioMaisAdicionais);
            Assert.Equal("Refrigerante 350ml", pedidos[0].brindes[0].Descricao);
            Assert.Equal(59.00m, pedidos[0].getValorTotal());

            // The request's connection is closed once it is answered, and the service's own address is https.
            int porta = new Uri(ConnectionZenvafenPedidosCore.singleton.UrlBase).Port;
            Assert.DoesNotContain(System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(), c => c.RemoteEndPoint.Port == porta && c.State == System.Net.NetworkInformation.TcpState.Established);
            ConnectionZenvafenPedidosCore.singleton.resetConnection();
            Assert.StartsWith("https://", new PedidoProvider().getUrl());
        }

        [Fact]
        public void importPedidoTiraPedidoDaLista()
        {
            var provider = new PedidoProvider();

            // The stub answers an import with plain text naming the order, for example Pedido 101
            // importado.
            Assert.Contains("101", provider.importPedido(101));

            // The stub lists only orders it has not imported, so 101 drops out while the file
            // order is kept.
            Assert.Equal(new[] { "102", "201" }, provider.getPedidos().pedidos.Select(p => p.nroPedido));
        }

        [Fact]
        public void postStatusPedidoAceitaERecusa()
        {
            var provider = new StatusPedidoProvider();

            // With no funcao set the stub accepts the order; the returned text matches the
            // resultado the stub writes.
            Assert.Equal("ACEITO", provider.postStatusPedido(new StatusPedido { pedido = 101 }));
            Assert.Equal("RECUSADO", provider.postStatusPedido(new StatusPedido
            {
                pedido = 102,
                funcao = StatusPedido.FUNCAO_STATUS_PEDIDO.RECUSAR_PEDIDO.toStringDescription()
            }));

            Assert.Equal("ACEITO", buscar("101").StatusPedido);
            Assert.Equal("RECUSADO", buscar("102").StatusPedido);
        }

        [Fact]
        public void postStatusAcompanhamentoMarcaProntoEEntregue()
        {
            var provider = new StatusAcompanhamentoProvider();

            // Without valor the stub stores 5; PEDIDO_ENTREGUE.toInt() sends 6, and both are read
            // back as strings.
            provider.postStatusAcompanhamento(new StatusAcompanhamento { pedido = 201 });
            Assert.Equal("5", buscar("201").StatusAcompanhamento);

            provider.postStatusAcompanhamento(new StatusAcompanhamento { pedido = 201, valor = StatusAcompanhamento.VALOR_STATUS.PEDIDO_ENTREGUE.toInt() });
            Assert.Equal("6", buscar("201").StatusAcompanhamento);
        }

        [Fact]
        public void getPingResponderContagemDaFilialDoLogin()
        {
            // Login is process-wide and Dispose does not restore it, so branch 2 stays set for
            // later tests.
            Entity.Login.get.Filial = new Entity.Filial { Codigo = 2 };

            Ping ping = new PingProvider().getPing(new Ping());

            Assert.Equal(2, ping.codFilial);
            // The stub echoes funcao and counts the unimported orders of branch 2, so the file
            // holds exactly one such order.
            Assert.Equal("activePing", ping.funcao);
            Assert.StartsWith("1 pedido(s)", ping.mensagem);
        }

        [Fact]
        public void mensageiroEntregaMensagemComAcentos()
        {
            // The stub decodes msg as base64 of UTF-8 and echoes it, so equality shows that the
            // accents and the URL characters + / = ? arrived intact.
            string texto = "Olá! Seu pedido saiu para entrega às 20h + ç/ã=?";

            var resposta = new MensageiroProvider().send(1, 501, texto);

            Assert.Equal("OK", resposta.status);
            Assert.Equal(texto, resposta.msg);
        }

        [Fact]
        public void errosDoServicoViramApiRequestException()
        {
            // The stub answers a bad token with an XML ErrorResponse for the list and with JSON
            // otherwise; both must surface as ApiRequestException with the same status and
            // message.
            ConnectionZenvafenPedidosCore.singleton.TokenZenvafenPedido = "errado";

            var xml = Assert.Throws<ApiRequestException>(() => new PedidoProvider().getPedidos());
            Assert.Equal(401, xml.StatusCode);
            Assert.Equal("Token inválido.", xml.Message);

            var json = Assert.Throws<ApiRequestException>(() => new MensageiroProvider().send(1, 501, "oi"));
            Assert.Equal(401, json.StatusCode);
            Assert.Equal("Token inválido.", json.Message);

            ConnectionZenvafenPedidosCore.singleton.TokenZenvafenPedido = TOKEN;
            // Order 999 is not in the file, so the stub answers 404 even with the right token.
            Assert.Throws<ApiRequestException>(() => new PedidoProvider().importPedido(999));
        }
    }
}
