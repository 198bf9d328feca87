/*
 * JSON reply from the messenger endpoint, exposing its status and msg fields.
 */
namespace ApiZenvafenPedido.Response
{
    public class MensageiroResponse : BaseResponse
    {
        public string status { get; set; }
        public string msg { get; set; }

        public MensageiroResponse()
        {
        }
    }
}
