/*
 * One add-on in an item's adicionais list. ValorUnitarioMaisAdicionais multiplies its ValorUnit by
 * its Quantidade, so a quantity of 3 at 0.50 adds 1.50 to the item price.
 */
namespace ApiZenvafenPedido.Entities
{
    using Newtonsoft.Json;
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [JsonObject]
    [XmlType("adicional")]
    public class PedidoItemAdicional
    {
        [XmlElement("Codigo")]
        public string Codigo { get; set; }

        [XmlElement("CodPdv")]
        public string CodPdv { get; set; }

        [XmlElement("Descricao")]
        public string Descricao { get; set; }

        [XmlElement("Quantidade")]
        public int Quantidade { get; set; }

        [XmlElement("ValorUnit")]
        public decimal ValorUnit { get; set; }

        public PedidoItemAdicional()
        {

        }
    }
}
