namespace Monetization.Services
{
    public interface IPackFormsTextProvider
    {
        string PurchaseHeaderText { get; }
        string PurchaseBodyText { get; }
        string ReactivationSuccessTitleText { get; }
        string ReactivationSuccessText { get; }
        string ReactivationFailedTitleText { get; }
        /// <summary>
        /// Holds {0}, the date after which the key can be reactivated.
        /// </summary>
        string ReactivationFailedText { get; }
    }
}
