using System.IO;

namespace tcgNetwork
{
	public class DrawCardTime : IProto
	{
		private int __size;

		private bool m_has_drawId;
		private int m_drawId;

		private bool m_has_drawTime;
		private int m_drawTime;

		private bool m_has_drawCount;
		private int m_drawCount;

		private bool m_has_tenDrawTime;
		private int m_tenDrawTime;

		#if UNITY_EDITOR
		public override string ToString()
		{
			return UnityEngine.JsonUtility.ToJson(this, true);
		}
		#endif
		public int drawId
		{
			get { return m_drawId; }
			set 
			{
            	m_drawId = value;
            	m_has_drawId = true;
            	__size = 0;
        	}
		}

		public int drawTime
		{
			get { return m_drawTime; }
			set 
			{
            	m_drawTime = value;
            	m_has_drawTime = true;
            	__size = 0;
        	}
		}

		public int drawCount
		{
			get { return m_drawCount; }
			set 
			{
            	m_drawCount = value;
            	m_has_drawCount = true;
            	__size = 0;
        	}
		}

		public int tenDrawTime
		{
			get { return m_tenDrawTime; }
			set 
			{
            	m_tenDrawTime = value;
            	m_has_tenDrawTime = true;
            	__size = 0;
        	}
		}

		public DrawCardTime() { }

		public DrawCardTime(byte[] data) { Deserialize(data); }

		public int __Size
		{
		    get
		    {
		        if (__size == 0)
		        {
		            if (m_has_drawId)
		            {
		                this.__size += Serializer.GetSize_Varints(8);
		                this.__size += Serializer.GetSize_Varints(drawId);
		            }
		            if (m_has_drawTime)
		            {
		                this.__size += Serializer.GetSize_Varints(16);
		                this.__size += Serializer.GetSize_Varints(drawTime);
		            }
		            if (m_has_drawCount)
		            {
		                this.__size += Serializer.GetSize_Varints(24);
		                this.__size += Serializer.GetSize_Varints(drawCount);
		            }
		            if (m_has_tenDrawTime)
		            {
		                this.__size += Serializer.GetSize_Varints(32);
		                this.__size += Serializer.GetSize_Varints(tenDrawTime);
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
			if (m_has_drawId)
			{
				Serializer.WriteVarints(bw, (byte)8);
				Serializer.WriteVarints(bw, drawId);
			}
			if (m_has_drawTime)
			{
				Serializer.WriteVarints(bw, (byte)16);
				Serializer.WriteVarints(bw, drawTime);
			}
			if (m_has_drawCount)
			{
				Serializer.WriteVarints(bw, (byte)24);
				Serializer.WriteVarints(bw, drawCount);
			}
			if (m_has_tenDrawTime)
			{
				Serializer.WriteVarints(bw, (byte)32);
				Serializer.WriteVarints(bw, tenDrawTime);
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
					length -= Serializer.ReadVarints(br, out m_drawId);
					m_has_drawId = true;
	                 break;
                case 2 :
					length -= Serializer.ReadVarints(br, out m_drawTime);
					m_has_drawTime = true;
	                 break;
                case 3 :
					length -= Serializer.ReadVarints(br, out m_drawCount);
					m_has_drawCount = true;
	                 break;
                case 4 :
					length -= Serializer.ReadVarints(br, out m_tenDrawTime);
					m_has_tenDrawTime = true;
	                 break;
				}
			}
		}

	}
}
