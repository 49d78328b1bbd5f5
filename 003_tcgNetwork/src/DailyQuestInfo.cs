using System.IO;

namespace tcgNetwork
{
	public class DailyQuestInfo : IProto
	{
		private int __size;

		private bool m_has_QuestId;
		private int m_QuestId;

		private bool m_has_num;
		private int m_num;

		private bool m_has_time;
		private int m_time;

		#if UNITY_EDITOR
		public override string ToString()
		{
			return UnityEngine.JsonUtility.ToJson(this, true);
		}
		#endif
		public int QuestId
		{
			get { return m_QuestId; }
			set 
			{
            	m_QuestId = value;
            	m_has_QuestId = true;
            	__size = 0;
        	}
		}

		public int num
		{
			get { return m_num; }
			set 
			{
            	m_num = value;
            	m_has_num = true;
            	__size = 0;
        	}
		}

		public int time
		{
			get { return m_time; }
			set 
			{
            	m_time = value;
            	m_has_time = true;
            	__size = 0;
        	}
		}

		public DailyQuestInfo() { }

		public DailyQuestInfo(byte[] data) { Deserialize(data); }

		public int __Size
		{
		    get
		    {
		        if (__size == 0)
		        {
		            if (m_has_QuestId)
		            {
		                this.__size += Serializer.GetSize_Varints(8);
		                this.__size += Serializer.GetSize_Varints(QuestId);
		            }
		            if (m_has_num)
		            {
		                this.__size += Serializer.GetSize_Varints(16);
		                this.__size += Serializer.GetSize_Varints(num);
		            }
		            if (m_has_time)
		            {
		                this.__size += Serializer.GetSize_Varints(24);
		                this.__size += Serializer.GetSize_Varints(time);
		            }
		        }
		        return __size;
		     }
		}

		public byte[] Serialize()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			Serialize(bw);
			return ms.ToArray();
		}

		public void Serialize(BinaryWriter bw)
		{
			if (m_has_QuestId)
			{
				Serializer.WriteVarints(bw, (byte)8);
				Serializer.WriteVarints(bw, QuestId);
			}
			if (m_has_num)
			{
				Serializer.WriteVarints(bw, (byte)16);
				Serializer.WriteVarints(bw, num);
			}
			if (m_has_time)
			{
				Serializer.WriteVarints(bw, (byte)24);
				Serializer.WriteVarints(bw, time);
			}
		}

		public void Deserialize(byte[] data)
		{
			BinaryReader br = new BinaryReader(new MemoryStream(data));
			Deserialize(br, data.Length);
		}

		public void Deserialize(BinaryReader br, int length)
		{
			while(length > 0)
			{
				int temp;
				length -= Serializer.ReadVarints(br, out temp);
				byte tag = (byte)(temp >> 3);
                switch(tag)
                {
                case 1 :
					length -= Serializer.ReadVarints(br, out m_QuestId);
					m_has_QuestId = true;
	                 break;
                case 2 :
					length -= Serializer.ReadVarints(br, out m_num);
					m_has_num = true;
	                 break;
                case 3 :
					length -= Serializer.ReadVarints(br, out m_time);
					m_has_time = true;
	                 break;
				}
			}
		}

	}
}
