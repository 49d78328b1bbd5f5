using System.IO;

namespace tcgNetwork
{
	public class Apply : IProto
	{
		private int __size;

		private bool m_has_uid;
		private int m_uid;

		private bool m_has_username;
		private string m_username;

		private bool m_has_stair;
		private int m_stair;

		private bool m_has_stairScore;
		private int m_stairScore;

		#if UNITY_EDITOR
		public override string ToString()
		{
			return UnityEngine.JsonUtility.ToJson(this, true);
		}
		#endif
		public int uid
		{
			get { return m_uid; }
			set 
			{
            	m_uid = value;
            	m_has_uid = true;
            	__size = 0;
        	}
		}

		public string username
		{
			get { return m_username; }
			set 
			{
            	m_username = value;
            	m_has_username = true;
            	__size = 0;
        	}
		}

		public int stair
		{
			get { return m_stair; }
			set 
			{
            	m_stair = value;
            	m_has_stair = true;
            	__size = 0;
        	}
		}

		public int stairScore
		{
			get { return m_stairScore; }
			set 
			{
            	m_stairScore = value;
            	m_has_stairScore = true;
            	__size = 0;
        	}
		}

		public Apply() { }

		public Apply(byte[] data) { Deserialize(data); }

		public int __Size
		{
		    get
		    {
		        if (__size == 0)
		        {
		            if (m_has_uid)
		            {
		                this.__size += Serializer.GetSize_Varints(8);
		                this.__size += Serializer.GetSize_Varints(uid);
		            }
		            if (m_has_username)
		            {
		                this.__size += Serializer.GetSize_Varints(18);
		                this.__size += Serializer.GetSize_String(username);
		            }
		            if (m_has_stair)
		            {
		                this.__size += Serializer.GetSize_Varints(24);
		                this.__size += Serializer.GetSize_Varints(stair);
		            }
		            if (m_has_stairScore)
		            {
		                this.__size += Serializer.GetSize_Varints(32);
		                this.__size += Serializer.GetSize_Varints(stairScore);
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
			if (m_has_uid)
			{
				Serializer.WriteVarints(bw, (byte)8);
				Serializer.WriteVarints(bw, uid);
			}
			if (m_has_username)
			{
				Serializer.WriteVarints(bw, (byte)18);
				Serializer.WriteString(bw, username);
			}
			if (m_has_stair)
			{
				Serializer.WriteVarints(bw, (byte)24);
				Serializer.WriteVarints(bw, stair);
			}
			if (m_has_stairScore)
			{
				Serializer.WriteVarints(bw, (byte)32);
				Serializer.WriteVarints(bw, stairScore);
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
					length -= Serializer.ReadVarints(br, out m_uid);
					m_has_uid = true;
	                 break;
                case 2 :
					length -= Serializer.ReadString(br, out m_username);
					m_has_username = true;
	                 break;
                case 3 :
					length -= Serializer.ReadVarints(br, out m_stair);
					m_has_stair = true;
	                 break;
                case 4 :
					length -= Serializer.ReadVarints(br, out m_stairScore);
					m_has_stairScore = true;
	                 break;
				}
			}
		}

	}
}
