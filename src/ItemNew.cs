using System;
using System.Xml.Serialization;


namespace PELDEBEX.ServerCluster.Common
{
  /// <summary>
  /// INFO new item state for a user.
  /// </summary>
  [Serializable]
  [ItemAttribute("ItemNew")]
  public class ItemNew : ObjectBase<ItemNew>, IEquatable<ItemNew>
  {
    #region Fields

    /// <summary>
    /// Enum names are stored as text and parsed back by the getters.
    /// </summary>
    [Field("CVitemType")]
    private String m_itemType;
    [Field("CVdirection")]
    private String m_direction;

    #endregion

    #region Constructors
    /// <summary>
    /// Basic Constructor.
    /// </summary>
    public ItemNew()
    {
      // Fills both text fields, so the getters can parse them even before any other value is set.
      ItemType = ItemType.Email;
      Direction = ItemDirection.Incoming;
    }

    /// <summary>
    /// Converting Constructor.
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="itemType"></param>
    /// <param name="itemId"></param>
    /// <param name="itemDirection"></param>
    /// <param name="isKnown"></param>
    /// <param name="isRead"></param>
    public ItemNew(Guid userId, ItemType itemType, Guid itemId, ItemDirection itemDirection, bool isKnown, bool isRead)
    {
      // The enum setters store names; the flags and IDs are stored as given.
      UserId = userId;
      ItemType = itemType;
      ItemId = itemId;
      Direction = itemDirection;
      IsKnown = isKnown;
      IsRead = isRead;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the ItemId Property.
    /// </summary>
    [Field("CVitemId")]
    public Guid ItemId { get; set; }

    /// <summary>
    /// Gets or sets the Item Type Property.
    /// </summary>
    public ItemType ItemType
    {
      // Throws if the stored text is not a name in ItemType.
      get { return (ItemType)Enum.Parse(typeof(ItemType), m_itemType); }
      set { m_itemType = value.ToString(); }
    }

    /// <summary>
    /// Gets or sets the User Id Property.
    /// </summary>
    [Field("CVuserId")]
    public Guid UserId { get; set; }

    /// <summary>
    /// Gets or sets the Item Direction Property.
    /// </summary>
    public ItemDirection Direction
    {
      // Throws if the stored text is not a name in ItemDirection.
      get { return (ItemDirection)Enum.Parse(typeof(ItemDirection), m_direction); }
      set { m_direction = value.ToString(); }
    }

    /// <summary>
    /// Gets or sets if the Item is Known.
    /// </summary>
    [Field("CVisKnown")]
    public bool IsKnown { get; set; }

    /// <summary>
    /// Gets or sets if the Item is Read.
    /// </summary>
    [Field("CVisRead")]
    public bool IsRead { get; set; }
    #endregion

    #region IEquatable Methods
    /// <summary>
    /// Tests for equality.
    /// </summary>
    /// <param name="other"></param>
    public bool Equals(ItemNew other)
    {
      if (ReferenceEquals(other, this))
        return true;

      if (other == (ItemNew)null)
        return false;

      // Unlike the other items, Timestamp is part of equality, so the same marker saved at a
      // different time is not equal.
      return
        (UserId == other.UserId &&
        ItemType == other.ItemType &&
        ItemId == other.ItemId &&
        Direction == other.Direction &&
        IsKnown == other.IsKnown &&
        IsRead == other.IsRead &&
        Timestamp == other.Timestamp);
    }

    /// <summary>
    /// Tests for equality.
    /// </summary>
    /// <param name="obj"></param>
    public override bool Equals(Object obj)
    {
      // If run-time types are not exactly the same, return false.
      if (ReferenceEquals(obj, this))
        return true;
      if (obj == null)
        return false;

      // Requires the exact same runtime type.
      if (obj.GetType() != GetType())
        return false;

      ItemNew item = (ItemNew)obj;
      return Equals(item);
    }
    /// <summary>
    /// Returns the HashCode based on the serializable members
    /// of this object.
    /// </summary>
    public override int GetHashCode()
    {
      // Hashes the same seven members Equals compares, Timestamp included, so the hash agrees with
      // equality.
      string hashCodeString = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", UserId, ItemType, ItemId, Direction, IsKnown, IsRead, Timestamp);

      return hashCodeString.GetHashCode();
    }

    /// <summary>
    /// Returns true if both objects are equal.
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    public static bool operator ==(ItemNew obj1, ItemNew obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;

      // If one is null, but not both, return false.
      if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
        return false;

      // Both sides are non-null, so the typed Equals decides.
      return obj1.Equals(obj2);
    }
    /// <summary>
    /// Returns true if both objects are not equal.
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    public static bool operator !=(ItemNew obj1, ItemNew obj2)
    {
      return !(obj1 == obj2);
    }

    /// <summary>
    /// Returns true if both objects are equal.
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    public static bool operator ==(ItemNew obj1, Object obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;

      if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
        return false;

      // Untyped comparison goes through Equals(object) and its exact-type check.
      return obj1.Equals(obj2);
    }
    /// <summary>
    /// Returns true if both objects are not equal.
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    public static bool operator !=(ItemNew obj1, Object obj2)
    {
      return !(obj1 == obj2);
    }

    /// <summary>
    /// Returns true if both objects are equal.
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    public static bool operator ==(Object obj1, ItemNew obj2)
    {
      if (ReferenceEquals(obj1, obj2))
        return true;

      if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
        return false;

      // Arguments are swapped so that ItemNew's own Equals decides.
      return obj2.Equals(obj1);
    }
    /// <summary>
    /// Returns true if both objects are not equal.
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    public static bool operator !=(Object obj1, ItemNew obj2)
    {
      return !(obj1 == obj2);
    }
    #endregion
  }
}
