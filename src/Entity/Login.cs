/*
 * Process-wide login created on the first read of get, starting with a branch whose code is 0;
 * callers replace Filial to switch branch.
 */
namespace Entity
{
    public class Login
    {
        private static Login instance;

        public Filial Filial { get; set; }

        private Login()
        {
            Filial = new Filial();
        }

        public static Login get
        {
            get
            {
                if (instance == null)
                    instance = new Login();

                return instance;
            }
        }
    }
}
