namespace VallaLio.Solution.LoyaltyPosProvider.Service.Response
{
    /// <summary>
    /// A code with its message: the outcome of a call, or one business rule the server reported.
    /// </summary>
    public class ResponseData
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
