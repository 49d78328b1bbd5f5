/*
 * Holds one main-quest config row as plain public fields for protobuf-net. The explicit
 * IExtensible implementation keeps fields a reader does not recognize in extensionObject, so a
 * read then write round trip preserves them.
 */
using System.ComponentModel;

namespace tcgData
{
    /// <summary>
    /// 主线任务服务器参数，为了兼容性以后把参数全部放在这个文件下
    /// </summary>
    [Description("主线任务配置")]
    public class MainQuestConfig : ProtoBuf.IExtensible
    {
        public int GroupId;  //任务地图ID
        public int GroupNumber;//任务顺序
        public int Level;   //任务难度
        public int Condition;  //任务完成条件

        public int ConditionVar1; //扩展
        public int ConditionNum; //扩展

        public string Name;  //任务名字
        public string Comment;//首通完成后任务顺序显示后面的描述

        /// <summary>
        /// The four reward slots are item/count pairs that travel as fields 9 to 16, with the item
        /// number first in each pair.
        /// </summary>
        public int Reward1;  //首次通关获得道具，第一个道具
        public int RewardNum1;  //数量

        public int Reward2; //第二个道具
        public int RewardNum2;//数量

        public int Reward3;  //第三个道具
        public int RewardNum3;//数量

        public int Reward4;  //第四个道具
        public int RewardNum4;//数量

        public int QuestEntry;  //入口，1大任务入口和杀人魔入口服务器输出入口值
        public int QuestEntryParameter; //传送对应地图

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
