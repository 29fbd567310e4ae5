/*
 * Declares a promo code check that yields a boolean.
 */
using System.Threading.Tasks;

namespace Client.Standalone.DataProviders.Portable.Interfaces
{
    public interface IV10RestApiPromoCodeProvider
    {
        Task<bool> Get(string promoCode);
    }
}
