namespace DraneNia.ThirdParty.Business.Implementation.Models.Api
{
    public enum ApiEndPointResponseType
    {
        /// <summary>The answer to a third party's <see cref="ApiEndPointCommand"/>.</summary>
        Api,
        Dispose,
        StartExternalApp
    }
}
