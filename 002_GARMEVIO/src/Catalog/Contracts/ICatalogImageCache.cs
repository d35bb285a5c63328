/*
 * Declares looking up an image Uri for a catalog model by make, model and revision.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Catalog.Contracts
{
	public interface ICatalogImageCache
	{
		Uri FindImageForModel(Principal p, String make, String model, String revision);
		System.Threading.Tasks.Task<System.Uri> FindImageForModelAsync(Principal p, String make, String model, String revision);
	}
}
