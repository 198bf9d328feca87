/*
 * Models one order read from XML, with the customer, delivery address, ordered items and gift
 * items as nested objects. XmlSerializer maps each property to the element named in its attribute.
 * The itens and brindes fields are filled from wrapper elements holding item and brinde children.
 * getValorTotal recomputes a total from these values.
 */
namespace ApiZenvafenPedido.Entities
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    [Serializable]
    [JsonObject]
    [XmlRoot("pedido")]
    public class Pedido : BaseResponse
    {
        public const string DESCRICAO_PAGAMENTO = "Dinheiro";

        [XmlElement("nroPedido")]
        public string nroPedido { get; set; }

        [XmlElement("retira")]
        public string retira { get; set; }

        [XmlElement("HorarioRetirada")]
        public string HorarioRetirada { get; set; }

        /// <summary>
        /// Money values are decimal, while text fields such as TrocoPara stay strings and are never
        /// parsed as numbers here.
        /// </summary>
        [XmlElement("ValorTotal")]
        public decimal ValorTotal { get; set; }

        [XmlElement("ValorTaxa")]
        public decimal ValorTaxa { get; set; }

        [XmlElement("TrocoPara")]
        public string TrocoPara { get; set; }

        [XmlElement("CodPdvPagamento")]
        public string CodPdvPagamento { get; set; }

        [XmlElement("DescricaoPagamento")]
        public string DescricaoPagamento { get; set; }

        [XmlElement("ObsGeraisPedido")]
        public string ObsGeraisPedido { get; set; }

        [XmlElement("CodigoFilial")]
        public string CodigoFilial { get; set; }

        [XmlElement("StatusPedido")]
        public string StatusPedido { get; set; }

        [XmlElement("DataHoraPedido")]
        public string DataHoraPedido { get; set; }

        [XmlElement("PedidoCPF")]
        public string PedidoCPF { get; set; }

        [XmlElement("OrigemPedido")]
        public string OrigemPedido { get; set; }

        [XmlElement("travaPedido")]
        public string travaPedido { get; set; }

        [XmlElement("travaMotivo")]
        public string travaMotivo { get; set; }

        [XmlElement("PagamentoOnline")]
        public string PagamentoOnline { get; set; }

        [XmlElement("StatusAcompanhamento")]
        public string StatusAcompanhamento { get; set; }

        [XmlElement("CreditoUtilizado")]
        public decimal CreditoUtilizado { get; set; }

        [XmlElement("ValorBruto")]
        public decimal ValorBruto { get; set; }

        [XmlElement("cliente")]
        public PedidoCliente cliente { get; set; }

        [XmlElement("endereco")]
        public PedidoClienteEndereco endereco { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new order, or one whose XML lacks this element, never
        /// holds a null list.
        /// </summary>
        [XmlArray("itens")]
        [XmlArrayItem("item")]
        public List<PedidoItem> itens = new List<PedidoItem>();

        [XmlArray("brindes")]
        [XmlArrayItem("brinde")]
        public List<PedidoItem> brindes = new List<PedidoItem>();

        public Pedido()
        {
        }

        /// <summary>
        /// Subtracts the unit value of each gift-flagged line in itens (brindes is not counted) and
        /// adds CreditoUtilizado back. For example, ValorTotal 50.00 with two gift lines of 0.01
        /// and a credit of 5.00 gives 50.00 − 0.02 + 5.00 = 54.98. A line whose CodPdv is null
        /// makes isBrinde throw.
        /// </summary>
        public decimal getValorTotal()
        {
            return ValorTotal - itens.Where(i => i.isBrinde())
                .Sum(i => i.ValorUnit) + CreditoUtilizado;
        }

        /// <summary>
        /// The codes are 0 and 1, but retira is a string, so comparing it with this enum needs a
        /// conversion.
        /// </summary>
        public enum RETIRAR_TIPO
        {
            DELIVERY = 0,
            BALCAO = 1
        }
    }
}
