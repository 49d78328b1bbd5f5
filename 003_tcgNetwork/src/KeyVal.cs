using System.IO;

namespace tcgNetwork
{
	public class KeyVal : IProto
	{
		private int __size;

		private bool m_has_key;
		private string m_key;

		private bool m_has_value;
		private string m_value;

		#if UNITY_EDITOR
		public override string ToString()
		{
			return UnityEngine.JsonUtility.ToJson(this, true);
		}
		#endif
		public string key
		{
			get { return m_key; }
			set 
			{
            	m_key = value;
            	m_has_key = true;
            	__size = 0;
        	}
		}

		public string value
		{
			get { return m_value; }
			set 
			{
            	m_value = value;
            	m_has_value = true;
            	__size = 0;
        	}
		}

		public KeyVal() { }

		public KeyVal(byte[] data) { Deserialize(data); }

		public int __Size
		{
		    get
		    {
		        if (__size == 0)
		        {
		            if (m_has_key)
		            {
		                this.__size += Serializer.GetSize_Varints(10);
		                this.__size += Serializer.GetSize_String(key);
		            }
		            if (m_has_value)
		            {
		                this.__size += Serializer.GetSize_Varints(18);
		                this.__size += Serializer.GetSize_String(value);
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
			if (m_has_key)
			{
				Serializer.WriteVarints(bw, (byte)10);
				Serializer.WriteString(bw, key);
			}
			if (m_has_value)
			{
				Serializer.WriteVarints(bw, (byte)18);
				Serializer.WriteString(bw, value);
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
					length -= Serializer.ReadString(br, out m_key);
					m_has_key = true;
	                 break;
                case 2 :
					length -= Serializer.ReadString(br, out m_value);
					m_has_value = true;
	                 break;
				}
			}
		}

	}
}
