namespace EvriNia.DAL
{
  using Microsoft.Rest;
  using Models;
  using System.Threading;
  using System.Threading.Tasks;

  /// <summary>
  /// Extension methods for Campaign.
  /// </summary>
  public static class CampaignExtensions
  {
    /// <summary>
    /// API ใช้รับค่าจาก Campaign Management
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    public static BaseModel Post(this ICampaign operations, CampaignRequest campaignRequest)
    {
      // Blocks on the async post through the default scheduler; a null campaignRequest surfaces as
      // ArgumentNullException from the inner call.
      return Task.Factory.StartNew(s => ((ICampaign)s).PostAsync(campaignRequest), operations, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default).Unwrap().GetAwaiter().GetResult();
    }

    /// <summary>
    /// API ใช้รับค่าจาก Campaign Management
    /// </summary>
    /// <param name='operations'>
    /// The operations group for this extension method.
    /// </param>
    /// <param name='cancellationToken'>
    /// The cancellation token.
    /// </param>
    public static async Task<BaseModel> PostAsync(this ICampaign operations, CampaignRequest campaignRequest, CancellationToken cancellationToken = default(CancellationToken))
    {
      // Returns only the parsed BaseModel; HTTP status and headers are discarded.
      return (await operations.PostWithOperationResponseAsync(campaignRequest, cancellationToken).ConfigureAwait(false)).Body;
    }
  }
}
