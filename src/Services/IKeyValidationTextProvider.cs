/*
 * The four messages the key screen can show under the key field, one for each failed check.
 */
namespace Monetization.Services
{
    public interface IKeyValidationTextProvider
    {
        string EmptyKeyText { get; }
        string IllegalKeyText { get; }
        string ExpiredKeyText { get; }
        string AlreadyActivatedKeyText { get; }
    }
}
