/*
 * One order line with its add-ons and parts, used in both the itens and brindes lists of an order.
 * Gift entries use codPdvBrinde and descricao elements, which alias properties route into CodPdv
 * and Descricao. isBrinde then separates the two kinds of line by code and price.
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
    [XmlType("item")]
    public class PedidoItem
    {
        [XmlElement("Codigo")]
        public string Codigo { get; set; }

        [XmlElement("CodPdv")]
        public string CodPdv { get; set; }

        [XmlElement("CodPdvGrupo")]
        public string CodPdvGrupo { get; set; }

        [XmlElement("Descricao")]
        public string Descricao { get; set; }

        [XmlElement("Quantidade")]
        public int Quantidade { get; set; }

        [XmlElement("ValorUnit")]
        public decimal ValorUnit { get; set; }

        /// <summary>
        /// Unit price plus each add-on's price times its quantity, e.g. 10.00 + (2 × 1.50 + 1 ×
        /// 3.00) = 16.00. It has no setter, so XmlSerializer skips it.
        /// </summary>
        public decimal ValorUnitarioMaisAdicionais
        {
            get
            {
                return ValorUnit + adicionais.Sum(i => (i.ValorUnit * i.Quantidade));
            }
        }

        [XmlElement("ObsItem")]
        public string ObsItem { get; set; }

        [XmlElement("NomeItem")]
        public string NomeItem { get; set; }

        [XmlArray("adicionais")]
        [XmlArrayItem("adicional")]
        public List<PedidoItemAdicional> adicionais = new List<PedidoItemAdicional>();

        /// <summary>
        /// With no XmlArray wrapper, parte elements sit directly inside item.
        /// </summary>
        [XmlElement("parte")]
        public List<PedidoItemParte> partes = new List<PedidoItemParte>();

        [XmlElement("codPdvBrinde")]
        public string codPdvBrinde
        {
            get => CodPdv; set => CodPdv = value;
        }

        /// <summary>
        /// Excluded from JSON because the camel-case resolver would give it the same name as
        /// Descricao.
        /// </summary>
        [JsonIgnore]
        [XmlElement("descricao")]
        public string descricao
        {
            get => Descricao; set => Descricao = value;
        }

        /// <summary>
        /// True only when the code equals "9998" and the unit value equals 0.01 exactly; a null
        /// CodPdv throws NullReferenceException.
        /// </summary>
        public bool isBrinde()
        {
            return codPdvBrinde.Equals("9998")
                && ValorUnit.Equals(0.01m);
        }

        public bool isNotBrinde()
        {
            return !isBrinde();
        }
    }
}
