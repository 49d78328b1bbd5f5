using System.IO;

namespace tcgNetwork
{
	public class DrawReward : IProto
	{
		private int __size;

		private bool m_has_rewardId;
		private int m_rewardId;

		private bool m_has_rewardNum;
		private int m_rewardNum;

		private bool m_has_split;
		private int m_split;

		#if UNITY_EDITOR
		public override string ToString()
		{
			return UnityEngine.JsonUtility.ToJson(this, true);
		}
		#endif
		public int rewardId
		{
			get { return m_rewardId; }
			set 
			{
            	m_rewardId = value;
            	m_has_rewardId = true;
            	__size = 0;
        	}
		}

		public int rewardNum
		{
			get { return m_rewardNum; }
			set 
			{
            	m_rewardNum = value;
            	m_has_rewardNum = true;
            	__size = 0;
        	}
		}

		public int split
		{
			get { return m_split; }
			set 
			{
            	m_split = value;
            	m_has_split = true;
            	__size = 0;
        	}
		}

		public DrawReward() { }

		public DrawReward(byte[] data) { Deserialize(data); }

		public int __Size
		{
		    get
		    {
		        if (__size == 0)
		        {
		            if (m_has_rewardId)
		            {
		                this.__size += Serializer.GetSize_Varints(8);
		                this.__size += Serializer.GetSize_Varints(rewardId);
		            }
		            if (m_has_rewardNum)
		            {
		                this.__size += Serializer.GetSize_Varints(16);
		                this.__size += Serializer.GetSize_Varints(rewardNum);
		            }
		            if (m_has_split)
		            {
		                this.__size += Serializer.GetSize_Varints(24);
		                this.__size += Serializer.GetSize_Varints(split);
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
			if (m_has_rewardId)
			{
				Serializer.WriteVarints(bw, (byte)8);
				Serializer.WriteVarints(bw, rewardId);
			}
			if (m_has_rewardNum)
			{
				Serializer.WriteVarints(bw, (byte)16);
				Serializer.WriteVarints(bw, rewardNum);
			}
			if (m_has_split)
			{
				Serializer.WriteVarints(bw, (byte)24);
				Serializer.WriteVarints(bw, split);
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
					length -= Serializer.ReadVarints(br, out m_rewardId);
					m_has_rewardId = true;
	                 break;
                case 2 :
					length -= Serializer.ReadVarints(br, out m_rewardNum);
					m_has_rewardNum = true;
	                 break;
                case 3 :
					length -= Serializer.ReadVarints(br, out m_split);
					m_has_split = true;
	                 break;
				}
			}
		}

	}
}
