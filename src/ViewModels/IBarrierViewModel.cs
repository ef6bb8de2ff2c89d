/*
 * A barrier screen that reports only accepting the offer or closing.
 */
using System;

namespace Monetization.ViewModels
{
    public interface IBarrierViewModel
    {
        event Action AcceptOfferPressed;
        event Action ClosePressed;
    }
}
