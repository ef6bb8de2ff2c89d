namespace Monetization.Model
{
    /// <summary>
    /// The activation server's JSON answer to a reactivation request.
    /// </summary>
    public class ReactivateResponse
    {
        public bool IsSuccess { get; set; }
        public int DaysBeforeNextActivation { get; set; }
        public string Message { get; set; }
    }
}
