using System.IO;

namespace tcgNetwork
{
	public class MainQuestInfo : IProto
	{
		private int __size;

		private bool m_has_GroupId;
		private int m_GroupId;

		private bool m_has_GroupNumber;
		private int m_GroupNumber;

		private bool m_has_num;
		private int m_num;

		#if UNITY_EDITOR
		public override string ToString()
		{
			return UnityEngine.JsonUtility.ToJson(this, true);
		}
		#endif
		public int GroupId
		{
			get { return m_GroupId; }
			set 
			{
            	m_GroupId = value;
            	m_has_GroupId = true;
            	__size = 0;
        	}
		}

		public int GroupNumber
		{
			get { return m_GroupNumber; }
			set 
			{
            	m_GroupNumber = value;
            	m_has_GroupNumber = true;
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

		public MainQuestInfo() { }

		public MainQuestInfo(byte[] data) { Deserialize(data); }

		public int __Size
		{
		    get
		    {
		        if (__size == 0)
		        {
		            if (m_has_GroupId)
		            {
		                this.__size += Serializer.GetSize_Varints(8);
		                this.__size += Serializer.GetSize_Varints(GroupId);
		            }
		            if (m_has_GroupNumber)
		            {
		                this.__size += Serializer.GetSize_Varints(16);
		                this.__size += Serializer.GetSize_Varints(GroupNumber);
		            }
		            if (m_has_num)
		            {
		                this.__size += Serializer.GetSize_Varints(24);
		                this.__size += Serializer.GetSize_Varints(num);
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
			if (m_has_GroupId)
			{
				Serializer.WriteVarints(bw, (byte)8);
				Serializer.WriteVarints(bw, GroupId);
			}
			if (m_has_GroupNumber)
			{
				Serializer.WriteVarints(bw, (byte)16);
				Serializer.WriteVarints(bw, GroupNumber);
			}
			if (m_has_num)
			{
				Serializer.WriteVarints(bw, (byte)24);
				Serializer.WriteVarints(bw, num);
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
					length -= Serializer.ReadVarints(br, out m_GroupId);
					m_has_GroupId = true;
	                 break;
                case 2 :
					length -= Serializer.ReadVarints(br, out m_GroupNumber);
					m_has_GroupNumber = true;
	                 break;
                case 3 :
					length -= Serializer.ReadVarints(br, out m_num);
					m_has_num = true;
	                 break;
				}
			}
		}

	}
}
