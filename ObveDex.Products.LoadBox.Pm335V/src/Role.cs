/* The role a client authenticates as: Pm335vAdminClient sends (int)Role.Service in the AUTH header
   of every request on an admin connection. */
namespace ObveDex.Products.LoadBox.Pm335V
{
    public enum Role
    {
        Service
    }
}
