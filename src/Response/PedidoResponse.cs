/*
 * XML document whose pedidos root holds pedido elements directly, each deserialized into a Pedido.
 */
namespace ApiZenvafenPedido.Response
{
    using ApiZenvafenPedido.Entities;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [XmlRoot("pedidos")]
    public class PedidoResponse : BaseResponse
    {
        [XmlElement("pedido")]
        public List<Pedido> pedidos { get; set; }

        public PedidoResponse()
        {
        }
    }
}
