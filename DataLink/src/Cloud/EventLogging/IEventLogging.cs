/*
 * Defines the analytics vocabulary. EventType names the fixed events, and IEventLogging logs
 * either one of them or a free-form named event. It also sets the current user, screen and user
 * properties.
 */
using System.Collections.Generic;

namespace DataLink.Cloud.EventLogging
{
    public enum EventType
    {
        AddPaymentInfo,
        ViewItem,
        UnlockAchievement,
        TutorialComplete,
        TutorialBegin,
        SpendVirtualCurrency,
        SignUp,
        Share,
        SetCheckoutOption,
        SelectContent,
        Search,
        RemoveFromCart,
        PurchaseRefund,
        ViewItemList,
        PresentOffer,
        Login,
        LevelUp,
        JoinGroup,
        GenerateLead,
        EcommercePurchase,
        EarnVirtualCurrency,
        CheckoutProgress,
        CampaignDetails,
        BeginCheckout,
        AppOpen,
        AddToWishlist,
        AddToCart,
        PostScore,
        ViewSearchResults,
    }

    public interface IEventLogging
    {
        /// <summary>
        /// Parameter keys are EventType members as well, so a typed event carries only parameters
        /// named by the same enum.
        /// </summary>
        void LogEvent(EventType name, IDictionary<EventType, string> dict);
        /// <summary>
        /// Custom events use string keys and object values.
        /// </summary>
        void LogCustomEvent(string name, IDictionary<string, object> dict);
        void SetUserProperty(string name, string value);
        void SetCurrentScreen(string screenName, string screenClass);
        void SetCurrentUser(string userId);
    }
}
