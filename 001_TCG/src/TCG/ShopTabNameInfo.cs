/*
 * Holds one shop tab's layout row from tcgData.ShopTabNameConfig, using the same split as the shop
 * item classes. The nested module keeps the handler fields and a name-keyed BindMap. The outer
 * properties read and write those handlers, and Parse copies a row in through the setters.
 */
using System.Collections.Generic;

namespace TCG
{
  public class ShopTabNameInfo
  {

    /// <summary>
    /// Each column is kept as a data handler, and BindMap pairs the six FieldName_ constants with
    /// them.
    /// </summary>
    public class ShopTabNameInfoModule : DataContainer
    {
      public const string FieldName_Group = "Group";
      public const string FieldName_GroupName = "GroupName";
      public const string FieldName_Order = "Order";
      public const string FieldName_paddingLeft = "paddingLeft";
      public const string FieldName_width = "width";
      public const string FieldName_GridLength = "GridLength";
      public NumDataHandler<int> Group;
      public StrDataHandler GroupName;
      public NumDataHandler<int> Order;
      public NumDataHandler<int> paddingLeft;
      public NumDataHandler<int> width;
      public NumDataHandler<int> GridLength;

      public Dictionary<string, DataHandler> BindMap = new Dictionary<string, DataHandler>();

      public ShopTabNameInfoModule()
      {
        BindMap.Add(FieldName_Group, Group);
        BindMap.Add(FieldName_GroupName, GroupName);
        BindMap.Add(FieldName_Order, Order);
        BindMap.Add(FieldName_paddingLeft, paddingLeft);
        BindMap.Add(FieldName_width, width);
        BindMap.Add(FieldName_GridLength, GridLength);
      }

      public virtual void Parse(tcgData.ShopTabNameConfig info)
      {
        Group.Value = info.Group;
        GroupName.Value = info.GroupName;
        Order.Value = info.Order;
        paddingLeft.Value = info.paddingLeft;
        width.Value = info.width;
        GridLength.Value = info.GridLength;
      }

    }


    /// <summary>
    /// The only backing store, which Module exposes as the same instance.
    /// </summary>
    ShopTabNameInfoModule m_module = new ShopTabNameInfoModule();


    public ShopTabNameInfo()
    {

    }

    public virtual int     Group { get { return m_module.Group.Value; } set { m_module.Group.Value = value; } }
    /// <summary>
    /// Stores the raw config value, and the getter returns MultiLanguageMgr's text for it, so
    /// reading after a set gives the looked-up text.
    /// </summary>
    public virtual string  GroupName { get { return MultiLanguageMgr.Instance.GetStr(m_module.GroupName.Value); } set { m_module.GroupName.Value = value; } }
    public virtual int     Order { get { return m_module.Order.Value; } set { m_module.Order.Value = value; } }
    public virtual int     paddingLeft { get { return m_module.paddingLeft.Value; } set { m_module.paddingLeft.Value = value; } }
    public virtual int     width { get { return m_module.width.Value; } set { m_module.width.Value = value; } }
    public virtual int     GridLength { get { return m_module.GridLength.Value; } set { m_module.GridLength.Value = value; } }

    public virtual ShopTabNameInfoModule Module { get { return m_module; } }

    /// <summary>
    /// Fills every field through the property setters, so each value ends up in m_module.
    /// </summary>
    public virtual void Parse(tcgData.ShopTabNameConfig info)
    {
      Group = info.Group;
      GroupName = info.GroupName;
      Order = info.Order;
      paddingLeft = info.paddingLeft;
      width = info.width;
      GridLength = info.GridLength;
    }

  }
}
