using System.IO;

namespace tcgNetwork
{
	public class Friend : IProto
	{
		private int __size;

		private bool m_has_uid;
		private int m_uid;

		private bool m_has_friendShip;
		private int m_friendShip;

		private bool m_has_lv;
		private int m_lv;

		private bool m_has_status;
		private int m_status;

		private bool m_has_sendVitality;
		private int m_sendVitality;

		private bool m_has_username;
		private string m_username;

		private bool m_has_lastTime;
		private int m_lastTime;

		private bool m_has_stair;
		private int m_stair;

		private bool m_has_stairScore;
		private int m_stairScore;

		private bool m_has_icon;
		private int m_icon;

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

		public int friendShip
		{
			get { return m_friendShip; }
			set 
			{
            	m_friendShip = value;
            	m_has_friendShip = true;
            	__size = 0;
        	}
		}

		public int lv
		{
			get { return m_lv; }
			set 
			{
            	m_lv = value;
            	m_has_lv = true;
            	__size = 0;
        	}
		}

		public int status
		{
			get { return m_status; }
			set 
			{
            	m_status = value;
            	m_has_status = true;
            	__size = 0;
        	}
		}

		public int sendVitality
		{
			get { return m_sendVitality; }
			set 
			{
            	m_sendVitality = value;
            	m_has_sendVitality = true;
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

		public int lastTime
		{
			get { return m_lastTime; }
			set 
			{
            	m_lastTime = value;
            	m_has_lastTime = true;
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

		public int icon
		{
			get { return m_icon; }
			set 
			{
            	m_icon = value;
            	m_has_icon = true;
            	__size = 0;
        	}
		}

		public Friend() { }

		public Friend(byte[] data) { Deserialize(data); }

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
		            if (m_has_friendShip)
		            {
		                this.__size += Serializer.GetSize_Varints(16);
		                this.__size += Serializer.GetSize_Varints(friendShip);
		            }
		            if (m_has_lv)
		            {
		                this.__size += Serializer.GetSize_Varints(24);
		                this.__size += Serializer.GetSize_Varints(lv);
		            }
		            if (m_has_status)
		            {
		                this.__size += Serializer.GetSize_Varints(32);
		                this.__size += Serializer.GetSize_Varints(status);
		            }
		            if (m_has_sendVitality)
		            {
		                this.__size += Serializer.GetSize_Varints(40);
		                this.__size += Serializer.GetSize_Varints(sendVitality);
		            }
		            if (m_has_username)
		            {
		                this.__size += Serializer.GetSize_Varints(50);
		                this.__size += Serializer.GetSize_String(username);
		            }
		            if (m_has_lastTime)
		            {
		                this.__size += Serializer.GetSize_Varints(56);
		                this.__size += Serializer.GetSize_Varints(lastTime);
		            }
		            if (m_has_stair)
		            {
		                this.__size += Serializer.GetSize_Varints(64);
		                this.__size += Serializer.GetSize_Varints(stair);
		            }
		            if (m_has_stairScore)
		            {
		                this.__size += Serializer.GetSize_Varints(72);
		                this.__size += Serializer.GetSize_Varints(stairScore);
		            }
		            if (m_has_icon)
		            {
		                this.__size += Serializer.GetSize_Varints(80);
		                this.__size += Serializer.GetSize_Varints(icon);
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
			if (m_has_friendShip)
			{
				Serializer.WriteVarints(bw, (byte)16);
				Serializer.WriteVarints(bw, friendShip);
			}
			if (m_has_lv)
			{
				Serializer.WriteVarints(bw, (byte)24);
				Serializer.WriteVarints(bw, lv);
			}
			if (m_has_status)
			{
				Serializer.WriteVarints(bw, (byte)32);
				Serializer.WriteVarints(bw, status);
			}
			if (m_has_sendVitality)
			{
				Serializer.WriteVarints(bw, (byte)40);
				Serializer.WriteVarints(bw, sendVitality);
			}
			if (m_has_username)
			{
				Serializer.WriteVarints(bw, (byte)50);
				Serializer.WriteString(bw, username);
			}
			if (m_has_lastTime)
			{
				Serializer.WriteVarints(bw, (byte)56);
				Serializer.WriteVarints(bw, lastTime);
			}
			if (m_has_stair)
			{
				Serializer.WriteVarints(bw, (byte)64);
				Serializer.WriteVarints(bw, stair);
			}
			if (m_has_stairScore)
			{
				Serializer.WriteVarints(bw, (byte)72);
				Serializer.WriteVarints(bw, stairScore);
			}
			if (m_has_icon)
			{
				Serializer.WriteVarints(bw, (byte)80);
				Serializer.WriteVarints(bw, icon);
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
					length -= Serializer.ReadVarints(br, out m_friendShip);
					m_has_friendShip = true;
	                 break;
                case 3 :
					length -= Serializer.ReadVarints(br, out m_lv);
					m_has_lv = true;
	                 break;
                case 4 :
					length -= Serializer.ReadVarints(br, out m_status);
					m_has_status = true;
	                 break;
                case 5 :
					length -= Serializer.ReadVarints(br, out m_sendVitality);
					m_has_sendVitality = true;
	                 break;
                case 6 :
					length -= Serializer.ReadString(br, out m_username);
					m_has_username = true;
	                 break;
                case 7 :
					length -= Serializer.ReadVarints(br, out m_lastTime);
					m_has_lastTime = true;
	                 break;
                case 8 :
					length -= Serializer.ReadVarints(br, out m_stair);
					m_has_stair = true;
	                 break;
                case 9 :
					length -= Serializer.ReadVarints(br, out m_stairScore);
					m_has_stairScore = true;
	                 break;
                case 10 :
					length -= Serializer.ReadVarints(br, out m_icon);
					m_has_icon = true;
	                 break;
				}
			}
		}

	}
}
