/*
 * Declares the remaining config row types as protobuf-net messages: ranked seasons, localized
 * messages, key/value misc entries, monthly sign-in rewards and their extras, win/lose point
 * limits, and multi-language text. Each type stores unrecognized wire fields in its own
 * extensionObject through the explicit IExtensible implementation, so those fields are written
 * back unchanged. The wire field numbers come from the Write/Read methods in
 * tcgData_proto_ConfigSerializer0, which follow property declaration order, so any property added
 * here needs matching serializer code.
 */
using System;
using System.ComponentModel;

namespace tcgData
{
    [Description("排位赛配置")]
    public class MatchingConfig : ProtoBuf.IExtensible
    {
        public Int32 ID { get; set; }       //赛季ID
        public String Name { get; set; }    //赛季名称
        public String Icon { get; set; }    //赛季图标
        public Int32 Alignment { get; set; }  //排列顺序

        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing false this returns null when no unknown fields were seen; with true
        /// it allocates the store in extensionObject on first use, which is why the field is passed
        /// by ref.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 看板话消息内容配置，主要用于多语言推送
    /// </summary>
    [Description("看板话消息内容配置，主要用于多语言推送")]
    public class MessageConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// ID is always written as field 1, even when it is zero; the four language strings and
        /// Color are fields 2 to 6 and are left out when null.
        /// </summary>
        public Int32 ID { get; set; }    //配置序号，以后扩展用
        public String EN { get; set; }   //英文
        public String ZH_CN { get; set; } //简体中文
        public String FR { get; set; }   //法语
        public String DE { get; set; }
        public String Color { get; set; }//关键词颜色，如果没有则显示默认颜色

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 杂项，存放一些灵活改变的参数
    /// </summary>
    [Description("杂项，存放一些灵活改变的参数")]
    public class Misc : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike most sibling types, the key is a string, and both ID and Value are written only
        /// when non-null.
        /// </summary>
        public String ID { get; set; }    //配置序号，以后扩展用
        public String Value { get; set; }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    [Description("月度签到活动配置")]
    public class MonthSignInConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// All four ints are fields 1 to 4 and are written unconditionally, so a zero Month or
        /// ItemNum still appears on the wire.
        /// </summary>
        public Int32 Month { get; set; }      //月份
        public Int32 Day { get; set; }        //天数
        public Int32 ItemId { get; set; }     //道具ID
        public Int32 ItemNum { get; set; }    //道具数量

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    [Description("月度签到活动额外配置")]
    public class MonthSignInExtraConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// These lower-case properties map to fields 1, 2 and 3 in this order.
        /// </summary>
        public Int32 month { get; set; }        //月份
        public Int32 extraItemID { get; set; }      //额外赠送道具ID
        public Int32 extraNum { get; set; }    //额外赠送数量

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 多点登录设备数量限制
    /// </summary>
    [Description("多点登录设备数量限制")]
    public class MuiltiPointConfig : ProtoBuf.IExtensible
    {
        public Int32 ID { get; set; }               //配置序号，以后扩展用
        /// <summary>
        /// WinPoint and LosePoint are always-written varint fields 2 and 3 after ID.
        /// </summary>
        public Int32 WinPoint { get; set; }     //胜利点数上限
        public Int32 LosePoint { get; set; }    //失败点数上限

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    [Description("多语言配置")]
    public class MultiLanguageConfig : ProtoBuf.IExtensible
    {
        /// <summary>
        /// ID is a string here, so it goes out as a length-delimited field 1 and is absent when
        /// null, whereas the int IDs of the other types are always written.
        /// </summary>
        public String ID { get; set; }    //配置序号，以后扩展用
        public String ZH_CN { get; set; }   //简体中文
        public String EN { get; set; }   //英文
        public String FR { get; set; }   //法语
        public String DE { get; set; }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
