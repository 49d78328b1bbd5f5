/*
 * Declares plain configuration records. Each record keeps its members in private fields behind get
 * and set properties. Each class is marked DataContract, with numbered DataMember orders that fix
 * its protobuf field numbers. Every int field starts at int.MinValue and every string at the empty
 * string, so a record built by tcgData_proto_ConfigSerializer0's Read keeps those values for any
 * field the input omits. Each class implements IExtensible and holds one extension object, created
 * on demand, where that serializer stores field numbers it does not recognize. A later Write can
 * then emit those fields again. The orders here and the field numbers in those Read and Write
 * methods must stay equal.
 */
using System;
                using System.ComponentModel;
                using System.IO;
                using System.Runtime.Serialization;
                using ProtoBuf;
                using ProtoBuf.Meta;

                namespace tcgData
                {
                    /// <summary>
                    /// Its members carry both XmlElement names for XmlSerializer and DataMember
                    /// orders 1 to 5 for the binary format. Renaming a property therefore changes
                    /// neither format, but changing an ElementName or an Order breaks data already
                    /// stored in that format.
                    /// </summary>
                    [Serializable()]
                    [DataContract()]
                    public class ServerConfig:  IExtensible
                    {
                        /// <summary>
                        /// The field starts at int.MinValue rather than 0. A Read that never sees
                        /// field 1 leaves id at -2147483648, which callers can tell apart from a
                        /// real id of 0.
                        /// </summary>
                        private int _id = int.MinValue;
                        [System.Xml.Serialization.XmlElement(ElementName = "id")]
                        [DataMember(Order = 1)]
                        public int id
                        {
                            get { return this._id; }
                            set { this._id = value; }
                        }

                        /// <summary>
                        /// It starts at int.MinValue like id, and is only an Int32 here, with no
                        /// enum or range check on what is stored.
                        /// </summary>
                        private int _type = int.MinValue;
                        [System.Xml.Serialization.XmlElement(ElementName = "type")]
                        [DataMember(Order = 2)]
                        public int type
                        {
                            get { return this._type; }
                            set { this._type = value; }
                        }

                        /// <summary>
                        /// Read assigns name only for a non-null string. Once built by Read, it
                        /// stays non-null unless a caller sets null through this setter.
                        /// </summary>
                        private string _name = "";
                        [System.Xml.Serialization.XmlElement(ElementName = "name")]
                        [DefaultValue("")]
                        [DataMember(Order = 3)]
                        public string name
                        {
                            get { return this._name; }
                            set { this._name = value; }
                        }

                        /// <summary>
                        /// ip is plain text; nothing in this class parses or checks its format.
                        /// </summary>
                        private string _ip = "";
                        [System.Xml.Serialization.XmlElement(ElementName = "ip")]
                        [DefaultValue("")]
                        [DataMember(Order = 4)]
                        public string ip
                        {
                            get { return this._ip; }
                            set { this._ip = value; }
                        }

                        /// <summary>
                        /// port is a string, not a number, so a value such as "8080" is stored as
                        /// text. Any conversion or range check falls to the code that reads it.
                        /// </summary>
                        private string _port = "";
                        [System.Xml.Serialization.XmlElement(ElementName = "port")]
                        [DefaultValue("")]
                        [DataMember(Order = 5)]
                        public string port
                        {
                            get { return this._port; }
                            set { this._port = value; }
                        }
                        /// <summary>
                        /// Holds the unknown fields for this instance and stays null until
                        /// GetExtensionObject is called with createIfMissing true.
                        /// </summary>
                        private IExtension extensionObject;
                        /// <summary>
                        /// This is an explicit interface implementation, reachable only through
                        /// IExtensible. The field goes by ref so Extensible.GetExtensionObject can
                        /// create and store the extension on first need. With createIfMissing
                        /// false, it can return null when none exists.
                        /// </summary>
                        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                        {
                            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
                        }
                    }

                    /// <summary>
                    /// Has thirteen int members: ID, Day and Num at orders 1 to 3, then five Reward
                    /// and RewardNum pairs at orders 4 to 13. Each Reward sits on an even order and
                    /// its RewardNum on the next odd one.
                    /// </summary>
                    [Serializable()]
                    [DataContract()]
                    public class SevenDepositConfig:  IExtensible
                    {
                        /// <summary>
                        /// Like every int here, it starts at int.MinValue. The serializer's Write
                        /// emits ints unconditionally, so an unset ID is still sent, as
                        /// -2147483648.
                        /// </summary>
                        private int _ID = int.MinValue;
                        [DataMember(Order = 1)]
                        public int ID
                        {
                            get { return this._ID; }
                            set { this._ID = value; }
                        }

                        /// <summary>
                        /// Day and Num are independent Int32 values; the class applies no range or
                        /// relation between them.
                        /// </summary>
                        private int _Day = int.MinValue;
                        [DataMember(Order = 2)]
                        public int Day
                        {
                            get { return this._Day; }
                            set { this._Day = value; }
                        }

                        private int _Num = int.MinValue;
                        [DataMember(Order = 3)]
                        public int Num
                        {
                            get { return this._Num; }
                            set { this._Num = value; }
                        }

                        /// <summary>
                        /// The reward pairs are flat members, not a list. A sixth pair needs orders
                        /// 14 and 15 here, plus matching cases in both the Write and the Read
                        /// overload for this type.
                        /// </summary>
                        private int _Reward1 = int.MinValue;
                        [DataMember(Order = 4)]
                        public int Reward1
                        {
                            get { return this._Reward1; }
                            set { this._Reward1 = value; }
                        }

                        /// <summary>
                        /// Read sets RewardNum1 separately from Reward1. Input that carries field 4
                        /// but not field 5 leaves RewardNum1 at int.MinValue when Read built the
                        /// object.
                        /// </summary>
                        private int _RewardNum1 = int.MinValue;
                        [DataMember(Order = 5)]
                        public int RewardNum1
                        {
                            get { return this._RewardNum1; }
                            set { this._RewardNum1 = value; }
                        }

                        private int _Reward2 = int.MinValue;
                        [DataMember(Order = 6)]
                        public int Reward2
                        {
                            get { return this._Reward2; }
                            set { this._Reward2 = value; }
                        }

                        private int _RewardNum2 = int.MinValue;
                        [DataMember(Order = 7)]
                        public int RewardNum2
                        {
                            get { return this._RewardNum2; }
                            set { this._RewardNum2 = value; }
                        }

                        private int _Reward3 = int.MinValue;
                        [DataMember(Order = 8)]
                        public int Reward3
                        {
                            get { return this._Reward3; }
                            set { this._Reward3 = value; }
                        }

                        private int _RewardNum3 = int.MinValue;
                        [DataMember(Order = 9)]
                        public int RewardNum3
                        {
                            get { return this._RewardNum3; }
                            set { this._RewardNum3 = value; }
                        }

                        private int _Reward4 = int.MinValue;
                        [DataMember(Order = 10)]
                        public int Reward4
                        {
                            get { return this._Reward4; }
                            set { this._Reward4 = value; }
                        }

                        private int _RewardNum4 = int.MinValue;
                        [DataMember(Order = 11)]
                        public int RewardNum4
                        {
                            get { return this._RewardNum4; }
                            set { this._RewardNum4 = value; }
                        }

                        private int _Reward5 = int.MinValue;
                        [DataMember(Order = 12)]
                        public int Reward5
                        {
                            get { return this._Reward5; }
                            set { this._Reward5 = value; }
                        }

                        private int _RewardNum5 = int.MinValue;
                        [DataMember(Order = 13)]
                        public int RewardNum5
                        {
                            get { return this._RewardNum5; }
                            set { this._RewardNum5 = value; }
                        }
                        /// <summary>
                        /// Works as the same lazily filled extension store as in ServerConfig; on
                        /// Read, any field number above 13 lands here.
                        /// </summary>
                        private IExtension extensionObject;
                        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                        {
                            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
                        }
                    }

                    /// <summary>
                    /// Holds ID at order 1, then four ItemId and ItemNum pairs at orders 2 to 9,
                    /// with ids on even orders and counts on the following odd ones.
                    /// </summary>
                    [Serializable()]
                    [DataContract()]
                    public class SevenLoginConfig:  IExtensible
                    {
                        private int _ID = int.MinValue;
                        [DataMember(Order = 1)]
                        public int ID
                        {
                            get { return this._ID; }
                            set { this._ID = value; }
                        }

                        /// <summary>
                        /// ItemId1 and ItemNum1 are read by separate cases, so a partial message
                        /// can fill one and leave the other at int.MinValue.
                        /// </summary>
                        private int _ItemId1 = int.MinValue;
                        [DataMember(Order = 2)]
                        public int ItemId1
                        {
                            get { return this._ItemId1; }
                            set { this._ItemId1 = value; }
                        }

                        private int _ItemNum1 = int.MinValue;
                        [DataMember(Order = 3)]
                        public int ItemNum1
                        {
                            get { return this._ItemNum1; }
                            set { this._ItemNum1 = value; }
                        }

                        private int _ItemId2 = int.MinValue;
                        [DataMember(Order = 4)]
                        public int ItemId2
                        {
                            get { return this._ItemId2; }
                            set { this._ItemId2 = value; }
                        }

                        private int _ItemNum2 = int.MinValue;
                        [DataMember(Order = 5)]
                        public int ItemNum2
                        {
                            get { return this._ItemNum2; }
                            set { this._ItemNum2 = value; }
                        }

                        private int _ItemId3 = int.MinValue;
                        [DataMember(Order = 6)]
                        public int ItemId3
                        {
                            get { return this._ItemId3; }
                            set { this._ItemId3 = value; }
                        }

                        private int _ItemNum3 = int.MinValue;
                        [DataMember(Order = 7)]
                        public int ItemNum3
                        {
                            get { return this._ItemNum3; }
                            set { this._ItemNum3 = value; }
                        }

                        /// <summary>
                        /// This is the fourth and last pair, and orders stop at 9. Any field 10 or
                        /// higher read for this type goes to the extension store.
                        /// </summary>
                        private int _ItemId4 = int.MinValue;
                        [DataMember(Order = 8)]
                        public int ItemId4
                        {
                            get { return this._ItemId4; }
                            set { this._ItemId4 = value; }
                        }

                        private int _ItemNum4 = int.MinValue;
                        [DataMember(Order = 9)]
                        public int ItemNum4
                        {
                            get { return this._ItemNum4; }
                            set { this._ItemNum4 = value; }
                        }
                        /// <summary>
                        /// Stores unknown fields for this record, filled only through the
                        /// IExtensible method below.
                        /// </summary>
                        private IExtension extensionObject;
                        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                        {
                            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
                        }
                    }

                    /// <summary>
                    /// Mixes ints and strings: Prefab_Name, Sound and Shake are strings at orders
                    /// 2, 6 and 9, and the other six members are ints.
                    /// </summary>
                    [Serializable()]
                    [DataContract()]
                    public class SE_Config:  IExtensible
                    {
                        private int _ID = int.MinValue;
                        [DataMember(Order = 1)]
                        public int ID
                        {
                            get { return this._ID; }
                            set { this._ID = value; }
                        }

                        /// <summary>
                        /// DefaultValue("") lets XmlSerializer skip an empty value. The protobuf
                        /// Write for this type ignores the attribute and writes any non-null
                        /// string, empty included.
                        /// </summary>
                        private string _Prefab_Name = "";
                        [DefaultValue("")]
                        [DataMember(Order = 2)]
                        public string Prefab_Name
                        {
                            get { return this._Prefab_Name; }
                            set { this._Prefab_Name = value; }
                        }

                        /// <summary>
                        /// Delay, Loop, AOE_Type, Black and Turn are raw Int32 values with no range
                        /// checks; any Int32 read from the wire is accepted.
                        /// </summary>
                        private int _Delay = int.MinValue;
                        [DataMember(Order = 3)]
                        public int Delay
                        {
                            get { return this._Delay; }
                            set { this._Delay = value; }
                        }

                        private int _Loop = int.MinValue;
                        [DataMember(Order = 4)]
                        public int Loop
                        {
                            get { return this._Loop; }
                            set { this._Loop = value; }
                        }

                        private int _AOE_Type = int.MinValue;
                        [DataMember(Order = 5)]
                        public int AOE_Type
                        {
                            get { return this._AOE_Type; }
                            set { this._AOE_Type = value; }
                        }

                        /// <summary>
                        /// Sound is text, and Read stores whatever non-null string field 6 carries,
                        /// without checking it.
                        /// </summary>
                        private string _Sound = "";
                        [DefaultValue("")]
                        [DataMember(Order = 6)]
                        public string Sound
                        {
                            get { return this._Sound; }
                            set { this._Sound = value; }
                        }

                        private int _Black = int.MinValue;
                        [DataMember(Order = 7)]
                        public int Black
                        {
                            get { return this._Black; }
                            set { this._Black = value; }
                        }

                        private int _Turn = int.MinValue;
                        [DataMember(Order = 8)]
                        public int Turn
                        {
                            get { return this._Turn; }
                            set { this._Turn = value; }
                        }

                        /// <summary>
                        /// Shake is held as a string, not a number, so any parsing of it happens
                        /// outside this class.
                        /// </summary>
                        private string _Shake = "";
                        [DefaultValue("")]
                        [DataMember(Order = 9)]
                        public string Shake
                        {
                            get { return this._Shake; }
                            set { this._Shake = value; }
                        }
                        /// <summary>
                        /// Keeps unknown fields for SE_Config, any field above 9 included, between
                        /// Read and Write.
                        /// </summary>
                        private IExtension extensionObject;
                        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                        {
                            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
                        }
                    }

                    /// <summary>
                    /// Unlike the other records, its ID is a string. It therefore follows the
                    /// write-only-when-non-null rule of Path instead of the always-written rule of
                    /// the int members.
                    /// </summary>
                    [Serializable()]
                    [DataContract()]
                    public class SFXSound:  IExtensible
                    {
                        private string _ID = "";
                        [DefaultValue("")]
                        [DataMember(Order = 1)]
                        public string ID
                        {
                            get { return this._ID; }
                            set { this._ID = value; }
                        }

                        private string _Path = "";
                        [DefaultValue("")]
                        [DataMember(Order = 2)]
                        public string Path
                        {
                            get { return this._Path; }
                            set { this._Path = value; }
                        }

                        /// <summary>
                        /// delay and start are the only ints, at orders 3 and 4, and they start at
                        /// int.MinValue like every int here.
                        /// </summary>
                        private int _delay = int.MinValue;
                        [DataMember(Order = 3)]
                        public int delay
                        {
                            get { return this._delay; }
                            set { this._delay = value; }
                        }

                        private int _start = int.MinValue;
                        [DataMember(Order = 4)]
                        public int start
                        {
                            get { return this._start; }
                            set { this._start = value; }
                        }
                        private IExtension extensionObject;
                        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                        {
                            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
                        }
                    }

                    /// <summary>
                    /// Has the same three members and orders as ShieldWordConfig: int ID, string
                    /// KeyWord, int ErrorID. It is still a separate type with its own Read and
                    /// Write, so a change to one does not reach the other.
                    /// </summary>
                    [Serializable()]
                    [DataContract()]
                    public class ShieldSymbolConfig:  IExtensible
                    {
                        private int _ID = int.MinValue;
                        [DataMember(Order = 1)]
                        public int ID
                        {
                            get { return this._ID; }
                            set { this._ID = value; }
                        }

                        /// <summary>
                        /// KeyWord is stored exactly as given; nothing here trims, lowercases or
                        /// checks it.
                        /// </summary>
                        private string _KeyWord = "";
                        [DefaultValue("")]
                        [DataMember(Order = 2)]
                        public string KeyWord
                        {
                            get { return this._KeyWord; }
                            set { this._KeyWord = value; }
                        }

                        /// <summary>
                        /// ErrorID is a plain Int32 and stays at int.MinValue when absent from the
                        /// input.
                        /// </summary>
                        private int _ErrorID = int.MinValue;
                        [DataMember(Order = 3)]
                        public int ErrorID
                        {
                            get { return this._ErrorID; }
                            set { this._ErrorID = value; }
                        }
                        private IExtension extensionObject;
                        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                        {
                            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
                        }
                    }

                    /// <summary>
                    /// Uses the same field layout as ShieldSymbolConfig, so the same bytes decode
                    /// to either type.
                    /// </summary>
                    [Serializable()]
                    [DataContract()]
                    public class ShieldWordConfig:  IExtensible
                    {
                        private int _ID = int.MinValue;
                        [DataMember(Order = 1)]
                        public int ID
                        {
                            get { return this._ID; }
                            set { this._ID = value; }
                        }

                        /// <summary>
                        /// Follows the same empty-string start and the same non-null rule on Read
                        /// as ShieldSymbolConfig.KeyWord.
                        /// </summary>
                        private string _KeyWord = "";
                        [DefaultValue("")]
                        [DataMember(Order = 2)]
                        public string KeyWord
                        {
                            get { return this._KeyWord; }
                            set { this._KeyWord = value; }
                        }

                        private int _ErrorID = int.MinValue;
                        [DataMember(Order = 3)]
                        public int ErrorID
                        {
                            get { return this._ErrorID; }
                            set { this._ErrorID = value; }
                        }
                        private IExtension extensionObject;
                        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                        {
                            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
                        }
                    }
                }
