/*
 * Tests the order models offline by parsing the pedidos.xml in the test binaries' folder, then
 * checking parsing, totals, JSON and XML round trips, the date converter and error aggregation.
 * lerPedido101 re-reads the file on each call, so the price change in the totals test stays within
 * that test.
 */
namespace ApiZenvafenPedido.Tests
{
    using ApiZenvafenPedido.Entities;
    using ApiZenvafenPedido.Models;
    using ApiZenvafenPedido.Response;
    using Newtonsoft.Json;
    using System;
    using System.IO;
    using Xunit;

    public class ModelosTests
    {
        private static Pedido lerPedido101()
        {
            string xml = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "pedidos.xml"));
            // Takes the file's first order, which these tests expect to be number 101.
            return ModelBaseZenvafenPedidos.FromXml<PedidoResponse>(xml).pedidos[0];
        }

        [Fact]
        public void fromXmlLePedidoInteiro()
        {
            Pedido pedido = lerPedido101();

            Assert.Equal("101", pedido.nroPedido);
            Assert.Equal("Maria Souza", pedido.cliente.nome);
            Assert.Equal("São Paulo", pedido.endereco.cidade);
            Assert.Equal(2, pedido.itens.Count);
            Assert.Equal("Bacon", pedido.itens[0].adicionais[0].Descricao);
            Assert.Equal(new[] { "Calabresa", "Mussarela" }, pedido.itens[0].partes.ConvertAll(p => p.ObsParte));
            Assert.Equal("9998", pedido.brindes[0].CodPdv);
            Assert.Equal("Refrigerante 350ml", pedido.brindes[0].Descricao);
        }

        [Fact]
        public void totaisDescontamBrindesESomamAdicionaisECredito()
        {
            Pedido pedido = lerPedido101();

            Assert.Equal(46.00m, pedido.itens[0].ValorUnitarioMaisAdicionais);
            Assert.True(pedido.itens[0].isNotBrinde());
            Assert.True(pedido.itens[1].isBrinde());
            // Expected 59.00 is 49.01 less 0.01 plus 10.00, the same total the provider tests
            // expect for order 101.
            Assert.Equal(49.01m - 0.01m + 10.00m, pedido.getValorTotal());

            // Pricing the gift item at 5.00 makes it a normal item, yet the expected total rises
            // only by the 0.01 no longer deducted, to 59.01, not by 5.00.
            pedido.itens[1].ValorUnit = 5.00m;
            Assert.True(pedido.itens[1].isNotBrinde());
            Assert.Equal(49.01m + 10.00m, pedido.getValorTotal());
        }

        [Fact]
        public void pedidoIdaEVoltaPorJsonEXml()
        {
            Pedido pedido = lerPedido101();

            // The JSON round trip must keep item details and give the same total as the original.
            Pedido deJson = ModelBaseZenvafenPedidos.FromJson<Pedido>(pedido.ToJson());
            Assert.Equal("Pizza meio a meio", deJson.itens[0].Descricao);
            Assert.Equal(2, deJson.itens[0].adicionais[0].Quantidade);
            Assert.Equal(pedido.getValorTotal(), deJson.getValorTotal());

            Pedido deXml = ModelBaseZenvafenPedidos.FromXml<Pedido>(pedido.ToXml());
            Assert.Equal("Rua das Flores", deXml.endereco.rua);
            Assert.Equal("Refrigerante 350ml", deXml.brindes[0].Descricao);

            // FromJsonResponse reads a JSON array into a list, one StatusPedido per element.
            var lista = ModelBaseZenvafenPedidos.FromJsonResponse<StatusPedido>("[{\"funcao\":\"recusarPedido\",\"pedido\":7,\"resultado\":\"RECUSADO\"}]");
            Assert.Equal(7, lista[0].pedido);
            Assert.Equal("RECUSADO", lista[0].resultado);
        }

        [Fact]
        public void dateTimeJsonConverterLeDataEHoraEEscreveData()
        {
            var conversor = new DateTimeJsonConverter();

            // Reads a date and time separated by a space; writing the same value back gives only
            // the date, dropping 19:30:05.
            DateTime data = JsonConvert.DeserializeObject<DateTime>("\"2026-12-18 19:30:05\"", conversor);

            Assert.Equal(new DateTime(2026, 12, 18, 19, 30, 5), data);
            Assert.Equal("\"2026-12-18\"", JsonConvert.SerializeObject(data, conversor));
        }

        [Fact]
        public void validResponseLancaComMensagemECampoDeCadaErro()
        {
            var resposta = new PedidoResponse();
            // A new PedidoResponse already has a usable erros list, and with it empty
            // validResponse does not throw.
            resposta.validResponse("{}");
            Assert.False(resposta.hasError());

            resposta.erros.Add(new BaseResponseError { mensagem = "Valor inválido", campo = "ValorTotal" });
            resposta.erros.Add(new BaseResponseError { mensagem = "Obrigatório", campo = "cliente" });

            // Assert.Throws requires exactly Exception, not a subclass, and the one message must
            // carry every error's text and field, the field labelled Campo:.
            var erro = Assert.Throws<Exception>(() => resposta.validResponse("{}"));
            Assert.Contains("Valor inválido", erro.Message);
            Assert.Contains("ValorTotal", erro.Message);
            Assert.Contains("Obrigatório", erro.Message);
            Assert.Contains("Campo: cliente", erro.Message);
        }
    }
}
