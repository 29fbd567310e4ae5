/*
 * Shows a three-button alert dialog for a promotion and reports the user's choice through events.
 * NewInstance packs the title, description, url and promo code into the fragment's Arguments
 * bundle. OnCreateDialog reads them back, keeps the url and code in fields, and builds the dialog.
 * Participate raises PromoNavigated with the url as sender, Decline raises Decline with the promo
 * code as sender, and Cancel raises nothing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Client.UI.Android.Views
{
    public class PromoDialogFragment : DialogFragment
    {
        /// <summary>
        /// Bundle keys that NewInstance and OnCreateDialog must both use unchanged.
        /// </summary>
        const string PromoTitle = "title";
        const string PromoDescription = "description";
        const string PromoUrl = "url";
        const string PromoCode = "promo_code";
        string _url;
        string _promoCode;

        /// <summary>
        /// The values go into Arguments rather than fields, so Android keeps them when it recreates
        /// the fragment.
        /// </summary>
        public static PromoDialogFragment NewInstance(string title, string description, string url, string promoCode)
        {
            var newFragment = new PromoDialogFragment();
            var args = new Bundle();
            args.PutString(PromoTitle, title);
            args.PutString(PromoDescription, description);
            args.PutString(PromoUrl, url);
            args.PutString(PromoCode, promoCode);
            newFragment.Arguments = args;
            return newFragment;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var title = Arguments.GetString(PromoTitle);
            var description = Arguments.GetString(PromoDescription);
            // Stored in fields because the click handlers run after this method returns.
            _url = Arguments.GetString(PromoUrl);
            _promoCode = Arguments.GetString(PromoCode);

            var builder = new AlertDialog.Builder(Activity)
                  .SetTitle(title)
                  .SetMessage(description)
                  .SetPositiveButton(Resource.String.Participate, PositiveButtonClick)
                  .SetNegativeButton(Resource.String.Decline, NegativeButtonClick)
                  .SetNeutralButton(Resource.String.Cancel, NeutralButtonClick);
            return builder.Create();
        }

        private void PositiveButtonClick(object sender, EventArgs e)
        {
            OnPromoNavigated();
        }

        private void NegativeButtonClick(object sender, EventArgs e)
        {
            OnDecline();
        }

        /// <summary>
        /// Cancel only closes the dialog.
        /// </summary>
        private void NeutralButtonClick(object sender, EventArgs e)
        {
        }

        protected void OnPromoNavigated()
        {
            if (PromoNavigated != null)
            {
                // The url is passed as the sender object, so subscribers must cast sender to
                // string.
                PromoNavigated(_url, EventArgs.Empty);
            }
        }

        public event EventHandler PromoNavigated;

        protected void OnDecline()
        {
            if (Decline != null)
            {
                // The promo code travels as the sender, not in the EventArgs.
                Decline(_promoCode, EventArgs.Empty);
            }
        }

        public event EventHandler Decline;
    }
}
