/*
 * Runs the library's main flows in turn against the example's console implementations: a licence
 * check and activation of the Mega Pack, one purchase path through the Mega Pack state machine,
 * PayPal and FastSpring link generation, the sale window's screen switching with an empty-key
 * message, and a key reactivation on staging. The printed lines are the program's only result.
 */
using System;
using System.Net.Http;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.ReactivateKey;
using Monetization.ViewModels;

namespace Example
{
    /// <summary>
    /// Does an application's part: hands the library its storage, handlers, navigator and offers,
    /// and prints what the library does.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("== Mega Pack licence");
            // Key is set before MegaPack is created, and the print two lines below shows
            // "(deleted)" if storage.Key is null by then.
            var storage = new MemoryLicenseStorage { Key = "STORED-KEY" };
            var pack = new MegaPack(storage, new LicenseChecker());
            // Subscribed after construction, so an Activated raised inside the MegaPack
            // constructor would not be printed.
            pack.Activated += p => Console.WriteLine("Mega Pack activated");
            Console.WriteLine("Stored key after the check: " + (storage.Key ?? "(deleted)"));
            Console.WriteLine("Installed: " + pack.IsInstalled);
            pack.Activate("TYPED-KEY");
            Console.WriteLine("Installed after Activate(\"TYPED-KEY\"): " + pack.IsInstalled);

            Console.WriteLine("== Mega Pack purchase flow");
            var oneYear = new Offer(Products.AudioVideoPackOneYear, 29.95m);
            var unlimited = new Offer(Products.AudioVideoPackUnlimited, 49.95m);
            // The machine gets a SyncExecutor, which runs any action it is handed at once on the
            // calling thread.
            var machine = new MegaPackStateMachine(new SyncExecutor());
            machine.OfferShow += (s, e) => Console.WriteLine("Offer shown");
            machine.UrlPayPalOpening += (s, e) => Console.WriteLine("PayPal chosen for " + e.Offer.Product);
            machine.EnterKeyShow += (s, e) => Console.WriteLine("Enter key shown");
            machine.EnterKeyTyping += (s, e) => Console.WriteLine("Key typed: " + e.Key);
            machine.EnterKeyAccept += (s, e) => Console.WriteLine("Key accepted: " + e.Key);
            machine.Completed += () => Console.WriteLine("Completed");
            // The triggers follow one purchase path: show the offer, pick PayPal for the one-year
            // offer, return from the opened URL, type and accept a key, then close. The offer and
            // the key string are passed through Fire's params array.
            machine.Fire(MegaPackStateMachineTrigger.OfferShow);
            machine.Fire(MegaPackStateMachineTrigger.OfferPayPalButtonClicked, oneYear);
            machine.Fire(MegaPackStateMachineTrigger.UrlOpened);
            machine.Fire(MegaPackStateMachineTrigger.EnterKeyTyping, "TYPED-KEY");
            machine.Fire(MegaPackStateMachineTrigger.EnterKeyAccept, "TYPED-KEY");
            machine.Fire(MegaPackStateMachineTrigger.CloseClicked);
            // Printed after the close, to show where that sequence left the machine.
            Console.WriteLine("State: " + machine.CurrentState);

            Console.WriteLine("== Payment links for the one-year Mega Pack");
            var analytics = new ConsoleAnalytics();
            var payment = new PaymentInfo(oneYear);
            // The PayPal generator takes the staging environment, the console analytics and a new
            // HttpClient; the FastSpring generator takes no arguments.
            Console.WriteLine("PayPal: " + new PayPalLinkGenerator(new StagingEnvironment(), analytics, new HttpClient())
                .GenerateLinkFor(payment));
            Console.WriteLine("FastSpring: " + new FvcFastSpringLinkGenerator().GenerateLinkFor(payment));

            Console.WriteLine("== Sale screens");
            var texts = new KeyTexts();
            var navigator = new ConsoleNavigator();
            // The same KeyTexts object fills the key validation and the features parameters, null
            // goes in the fourth position, and the two offers go to the offer screen.
            var factory = new PackViewModelsFactory(texts, new MegaPackFormsTextProvider(), texts, null, oneYear, unlimited);
            var ui = new PackSaleUiService(factory, navigator, null);
            var handlers = new ConsoleHandlers();
            // ConsoleHandlers implements both handler interfaces, so one instance serves both
            // roles; this runs before any Show call.
            ui.InitializeViewModels(handlers, handlers);
            ui.ShowOffer();
            // The cast throws if ShowOffer navigated to anything other than a PackStateViewModel;
            // the same window object is read again after ShowEnterKey to show its CurrentViewModel
            // changing.
            var window = (PackStateViewModel)navigator.Current;
            Console.WriteLine(window.Title + ": " + window.CurrentViewModel.GetType().Name);
            ui.ShowEnterKey();
            Console.WriteLine(window.Title + ": " + window.CurrentViewModel.GetType().Name);
            // An empty key: when such a result reaches EnterKeyViewModel.KeyValidationResult, the
            // empty-key test comes first, so the message is KeyTexts.EmptyKeyText whatever the
            // other flags say.
            ui.ApplyKeyValidationResult(new LicenseChecker().CheckKey("", true));
            // The cast is needed because IEnterKeyViewModel does not expose ValidationMessage.
            Console.WriteLine("Message for an empty key: " + ((EnterKeyViewModel)window.EnterKeyViewModel).ValidationMessage);

            Console.WriteLine("== Key reactivation");
            // The factory is configured fluently with analytics and the staging environment before
            // Create, and the bool from TryReactivateKey is printed.
            var reactivation = new ReactivateKeyServiceFactory().WithAnalytics(analytics)
                .WithEnvironment(new StagingEnvironment()).Create();
            Console.WriteLine("Reactivated: " + reactivation.TryReactivateKey("TYPED-KEY"));
        }
    }
}
