using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Service used to create assets from their <see cref="InventoryKey"/>s.
    /// </summary>
    public interface IAssetsService
    {
        /// <summary>
        /// Create an asset from the passed key.
        /// </summary>
        /// <param name="key">The key identifying the asset.</param>
        Asset Create(string orgId,InventoryKey key);

        /// <summary>
        /// Like <see cref="Create(string,InventoryKey)"/> except asynchronous.
        /// </summary>
        Task<Asset> CreateAsync(string orgId,InventoryKey key);

        /// <summary>
        /// Like <see cref="Create(string,InventoryKey)"/> except its 
        /// used to create a list of <see cref="Asset"/>s.
        /// </summary>
        List<Asset> Create(string orgId,List<InventoryKey> keys,AssetType? type);

        /// <summary>
        /// Like <see cref="Create(string,List{InventoryKey},AssetType?)"/> except asynchronous.
        /// </summary>
        Task<List<Asset>> CreateAsync(string orgId, List<InventoryKey> keys,AssetType? type);
    }

    /// <summary>
    /// Flags for asset type, used to select items based on their asset type.
    /// </summary>
    /// <remarks>Tools are reusable items (bits, wrenches, chain) whereas materials are 
    /// items that are not considered reusable and helpful to inventory. More specifically,
    /// materials are items whose only tracked data are based on stockpointId whereas tools
    /// have other attributes besides stockId.</remarks>
    public enum AssetType
    {
        /// <summary>
        /// These are bit flags, so combine them with | and test them with HasFlag or a mask. None
        /// (0) selects nothing.
        /// </summary>
        None = 0,
        Materials = 1 << 0,
        /// <summary>
        /// QuantityTools has its own bit, so UniqueTools alone does not select it.
        /// </summary>
        UniqueTools = 1 << 1, // QuantityTools are not included in unique tools
        QuantityTools = 1 << 2,
        Kits = 1 << 3,
        /// <summary>
        /// Masters is not part of Tools, AllToolsAndMaterials or All, so callers that want masters
        /// must add this flag themselves.
        /// </summary>
        Masters = 1 << 4,
        /// <summary>
        /// 2 | 4 | 8 = 14.
        /// </summary>
        Tools = UniqueTools | QuantityTools | Kits,
        /// <summary>
        /// 1 | 14 = 15.
        /// </summary>
        AllToolsAndMaterials = Materials | Tools,
        /// <summary>
        /// All is the same value as AllToolsAndMaterials (15), so a switch cannot handle both as
        /// separate cases.
        /// </summary>
        All = AllToolsAndMaterials,
        Item = AllToolsAndMaterials, Tool = Tools, SerialNumber = UniqueTools
    }

    /// <summary>
    /// This is not a flags enum. All is 0, so an unset AssetKind means "all kinds".
    /// </summary>
    public enum AssetKind
    {
        All = 0,
        Tool = 1,
        Materials = 2
    }
}
