/*
 * Defines message classes that encode to and decode from a protobuf-style wire format. Each field
 * is written as a varint key, made of the field number shifted left by three with a wire type in
 * the low three bits, and is followed by a varint or by a length-prefixed string or nested
 * message. Each class sums its encoded byte count in __Size and caches it in __size, and every
 * setter or list mutator resets that cache to zero. Serialize() and Deserialize(byte[]) wrap a
 * MemoryStream and delegate to the stream overloads; the reader loops over keys until the given
 * length is used up. Fields with an m_has_ flag are written only once set, while scalar fields
 * without one are always written.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace tcgNetwork{
/// <summary>
/// Carries a boss id that is always encoded as field 1, plus an optional hp (field 2) and count
/// (field 3) that are encoded only after their setter or the decoder marks them present.
/// </summary>
public class S2C_GuildPveBossInfo : IProto {
	/// <summary>
	/// Cached encoded length. Zero means not yet computed, so __Size recomputes whenever it is
	/// zero, which also happens for a message whose encoding is genuinely empty.
	/// </summary>
	private int __size;
	#region Members
	private int m_bossId;
	private bool m_has_bossHp;
	private int m_bossHp;
	private bool m_has_bossCount;
	private int m_bossCount;
	#endregion
	public int bossId {
		get {
			return m_bossId;
		}
		set {
			m_bossId = value;
			// Any change to the content invalidates the cached length, so the next __Size read
			// recomputes it.
			__size = 0;
		}
	}
	public int bossHp {
		get {
			return m_bossHp;
		}
		set {
			m_bossHp = value;
			// Marks the optional field present; without this flag, Serialize and __Size skip the
			// field even when its value is nonzero.
			m_has_bossHp = true;
			__size = 0;
		}
	}
	public int bossCount {
		get {
			return m_bossCount;
		}
		set {
			m_bossCount = value;
			m_has_bossCount = true;
			__size = 0;
		}
	}
	public S2C_GuildPveBossInfo () { 
	}
	public S2C_GuildPveBossInfo (byte[] data) {
		Deserialize(data);
	}
	/// <summary>
	/// Sums key and value sizes for exactly the fields Serialize will write, under the same
	/// presence checks; the result stays cached in __size until a setter clears it.
	/// </summary>
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			// Key 8 is field 1 with wire type 0 (8 >> 3 = 1, 8 & 7 = 0). With standard varints,
			// bossId 5 and bossHp 100 give 1 + 1 + 1 + 1 = 4 bytes, since every key and value here
			// is below 128.
			__size += Serializer.GetSize_Varints(8);
			__size += Serializer.GetSize_Varints(bossId);
			if(m_has_bossHp) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(bossHp);
			}
			if(m_has_bossCount) {
				__size += Serializer.GetSize_Varints(24);
				__size += Serializer.GetSize_Varints(bossCount);
			}

			return __size;
		}
	}
	/// <summary>
	/// Builds the encoding in a MemoryStream and returns its contents as a new array; an unset
	/// optional field contributes no bytes.
	/// </summary>
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	/// <summary>
	/// Writes keys and values in the same order and under the same checks as __Size, so the bytes
	/// written match that count; a parent that writes a length prefix from __Size relies on this.
	/// </summary>
	public void Serialize(BinaryWriter bw) {
		Serializer.WriteVarints(bw, 8);
		Serializer.WriteVarints(bw, bossId);
		if(m_has_bossHp) {
			Serializer.WriteVarints(bw, 16);
			Serializer.WriteVarints(bw, bossHp);
		}
		if(m_has_bossCount) {
			Serializer.WriteVarints(bw, 24);
			Serializer.WriteVarints(bw, bossCount);
		}

	}
	/// <summary>
	/// Treats the whole array as one message: the length passed on is data.Length, so the array
	/// must not carry trailing bytes from anything else.
	/// </summary>
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	/// <summary>
	/// Reads key/value pairs until length bytes are consumed; each Serializer read returns the
	/// number of bytes it took, which is subtracted from length. The field number comes from the
	/// key's upper bits, so key 24 selects case 3.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			// bossId has no presence flag, so the decoded value simply replaces the field.
			length -= Serializer.ReadVarints(br, out m_bossId);
			break;
		case 2:
			length -= Serializer.ReadVarints(br, out m_bossHp);
			m_has_bossHp = true;
			break;
		case 3:
			length -= Serializer.ReadVarints(br, out m_bossCount);
			m_has_bossCount = true;
			break;
		}
		}
	}
}

/// <summary>
/// Holds a repeated list of BuyCountInfo entries, each encoded as field 1 with a length prefix
/// followed by the entry's own encoding.
/// </summary>
public class S2C_LimitShopInfo : IProto {
	private int __size;
	#region Members
	private List<BuyCountInfo> m_buyCountInfo = new List<BuyCountInfo>();
	#endregion
	/// <summary>
	/// The getter returns a copy, so editing the returned list changes neither the message nor its
	/// cached length; the _Add, _Set and _Remove methods edit the stored list and reset the cache.
	/// The setter keeps the caller's list itself rather than a copy.
	/// </summary>
	public List<BuyCountInfo> buyCountInfo {
		get {
			return m_buyCountInfo.ToList();
		}
		set {
			m_buyCountInfo=value;
			__size = 0;
		}
	}
	public int buyCountInfo_Count {
		get {
			return m_buyCountInfo.Count;
		}
	}
	/// <summary>
	/// Indexes the stored list directly, so an index outside 0..Count-1 throws as List indexing
	/// does.
	/// </summary>
	public BuyCountInfo buyCountInfo_Get(int idx) {
		return m_buyCountInfo[idx];
	}
	public void buyCountInfo_Set(int idx, BuyCountInfo _val) {
		m_buyCountInfo[idx] = _val;
		__size = 0;
	}
	public void buyCountInfo_Remove(int idx) {
		m_buyCountInfo.RemoveAt(idx);
		__size = 0;
	}
	public void buyCountInfo_Add(BuyCountInfo _val) {
		m_buyCountInfo.Add(_val);
		__size = 0;
	}
	public S2C_LimitShopInfo () { 
	}
	public S2C_LimitShopInfo (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			// Each entry costs a key (10 is field 1, wire type 2), a varint of its length and the
			// entry's bytes; an entry whose __Size is 6 adds 1 + 1 + 6 = 8 bytes. An empty list
			// gives 0.
			foreach(var i in m_buyCountInfo) {
				__size += Serializer.GetSize_Varints(10);
				__size += Serializer.GetSize_Varints(i.__Size);
				__size += i.__Size;
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	public void Serialize(BinaryWriter bw) {
		foreach(var i in m_buyCountInfo) {
			Serializer.WriteVarints(bw, 10);
			Serializer.WriteVarints(bw, i.__Size);
			// The nested entry writes straight into the same writer right after its length prefix.
			i.Serialize(bw);
		}

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			// Reads the entry length first, then hands the reader to a fresh BuyCountInfo limited
			// to exactly len1 bytes, and subtracts len1 here because the nested call returns no
			// byte count.
			int len1; length -= Serializer.ReadVarints(br, out len1);
			var val1 = new BuyCountInfo();
			val1.Deserialize(br, len1); length -= len1;
			// Decoded entries are appended, so decoding into an instance that already holds
			// entries adds to them.
			m_buyCountInfo.Add(val1);
			break;
		}
		}
	}
}

/// <summary>
/// Both fields are optional; a message with neither set encodes to zero bytes.
/// </summary>
public class S2C_LimitChestInfo : IProto {
	private int __size;
	#region Members
	private bool m_has_limitChest;
	private int m_limitChest;
	private bool m_has_chestEndTime;
	private int m_chestEndTime;
	#endregion
	public int limitChest {
		get {
			return m_limitChest;
		}
		set {
			m_limitChest = value;
			m_has_limitChest = true;
			__size = 0;
		}
	}
	public int chestEndTime {
		get {
			return m_chestEndTime;
		}
		set {
			m_chestEndTime = value;
			m_has_chestEndTime = true;
			__size = 0;
		}
	}
	public S2C_LimitChestInfo () { 
	}
	public S2C_LimitChestInfo (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			if(m_has_limitChest) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(limitChest);
			}
			if(m_has_chestEndTime) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(chestEndTime);
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	/// <summary>
	/// Writes field 1 before field 2; the decoder accepts either order because it dispatches on
	/// each key.
	/// </summary>
	public void Serialize(BinaryWriter bw) {
		if(m_has_limitChest) {
			Serializer.WriteVarints(bw, 8);
			Serializer.WriteVarints(bw, limitChest);
		}
		if(m_has_chestEndTime) {
			Serializer.WriteVarints(bw, 16);
			Serializer.WriteVarints(bw, chestEndTime);
		}

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			length -= Serializer.ReadVarints(br, out m_limitChest);
			m_has_limitChest = true;
			break;
		case 2:
			length -= Serializer.ReadVarints(br, out m_chestEndTime);
			m_has_chestEndTime = true;
			break;
		}
		}
	}
}

/// <summary>
/// Four optional varint fields numbered 1 to 4, with keys 8, 16, 24 and 32 (field number times
/// eight, wire type 0).
/// </summary>
public class S2C_SevenDepositInfo : IProto {
	private int __size;
	#region Members
	private bool m_has_rewardId;
	private int m_rewardId;
	private bool m_has_rewardIndex;
	private int m_rewardIndex;
	private bool m_has_hasReward;
	private int m_hasReward;
	private bool m_has_depositCount;
	private int m_depositCount;
	#endregion
	public int rewardId {
		get {
			return m_rewardId;
		}
		set {
			m_rewardId = value;
			m_has_rewardId = true;
			__size = 0;
		}
	}
	public int rewardIndex {
		get {
			return m_rewardIndex;
		}
		set {
			m_rewardIndex = value;
			m_has_rewardIndex = true;
			__size = 0;
		}
	}
	public int hasReward {
		get {
			return m_hasReward;
		}
		set {
			m_hasReward = value;
			m_has_hasReward = true;
			__size = 0;
		}
	}
	public int depositCount {
		get {
			return m_depositCount;
		}
		set {
			m_depositCount = value;
			m_has_depositCount = true;
			__size = 0;
		}
	}
	public S2C_SevenDepositInfo () { 
	}
	public S2C_SevenDepositInfo (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			if(m_has_rewardId) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(rewardId);
			}
			if(m_has_rewardIndex) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(rewardIndex);
			}
			if(m_has_hasReward) {
				__size += Serializer.GetSize_Varints(24);
				__size += Serializer.GetSize_Varints(hasReward);
			}
			if(m_has_depositCount) {
				__size += Serializer.GetSize_Varints(32);
				__size += Serializer.GetSize_Varints(depositCount);
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	public void Serialize(BinaryWriter bw) {
		if(m_has_rewardId) {
			Serializer.WriteVarints(bw, 8);
			Serializer.WriteVarints(bw, rewardId);
		}
		if(m_has_rewardIndex) {
			Serializer.WriteVarints(bw, 16);
			Serializer.WriteVarints(bw, rewardIndex);
		}
		if(m_has_hasReward) {
			Serializer.WriteVarints(bw, 24);
			Serializer.WriteVarints(bw, hasReward);
		}
		if(m_has_depositCount) {
			Serializer.WriteVarints(bw, 32);
			Serializer.WriteVarints(bw, depositCount);
		}

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	/// <summary>
	/// Fields may arrive in any order; each case stores the value and sets its presence flag, so
	/// serializing again keeps the field.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			length -= Serializer.ReadVarints(br, out m_rewardId);
			m_has_rewardId = true;
			break;
		case 2:
			length -= Serializer.ReadVarints(br, out m_rewardIndex);
			m_has_rewardIndex = true;
			break;
		case 3:
			length -= Serializer.ReadVarints(br, out m_hasReward);
			m_has_hasReward = true;
			break;
		case 4:
			length -= Serializer.ReadVarints(br, out m_depositCount);
			m_has_depositCount = true;
			break;
		}
		}
	}
}

/// <summary>
/// Has no fields: it serializes to an empty byte array, __Size is always 0, and decoding ignores
/// its input.
/// </summary>
public class C2S_BlankInfo : IProto {
	private int __size;
	#region Members
	#endregion
	public C2S_BlankInfo () { 
	}
	public C2S_BlankInfo (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	public void Serialize(BinaryWriter bw) {
	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	/// <summary>
	/// Reads nothing, so the stream position is left unchanged whatever length is passed.
	/// </summary>
	public void Deserialize(BinaryReader br, int length) {
	}
}

/// <summary>
/// Two optional varint fields, stair (field 1) and canAutoJoin (field 2), each written only once
/// set.
/// </summary>
public class C2S_GuildJoinCondition : IProto {
	private int __size;
	#region Members
	private bool m_has_stair;
	private int m_stair;
	private bool m_has_canAutoJoin;
	private int m_canAutoJoin;
	#endregion
	public int stair {
		get {
			return m_stair;
		}
		set {
			m_stair = value;
			m_has_stair = true;
			__size = 0;
		}
	}
	public int canAutoJoin {
		get {
			return m_canAutoJoin;
		}
		set {
			m_canAutoJoin = value;
			m_has_canAutoJoin = true;
			__size = 0;
		}
	}
	public C2S_GuildJoinCondition () { 
	}
	public C2S_GuildJoinCondition (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			if(m_has_stair) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(stair);
			}
			if(m_has_canAutoJoin) {
				__size += Serializer.GetSize_Varints(16);
				__size += Serializer.GetSize_Varints(canAutoJoin);
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	public void Serialize(BinaryWriter bw) {
		if(m_has_stair) {
			Serializer.WriteVarints(bw, 8);
			Serializer.WriteVarints(bw, stair);
		}
		if(m_has_canAutoJoin) {
			Serializer.WriteVarints(bw, 16);
			Serializer.WriteVarints(bw, canAutoJoin);
		}

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			length -= Serializer.ReadVarints(br, out m_stair);
			m_has_stair = true;
			break;
		case 2:
			length -= Serializer.ReadVarints(br, out m_canAutoJoin);
			m_has_canAutoJoin = true;
			break;
		}
		}
	}
}

/// <summary>
/// Carries two strings and an int, all written on every call with no presence flags: roomKey as
/// field 1 with key 10, roomId as field 2 with key 18, and uid as field 3 with varint key 24.
/// </summary>
public class C2S_StartGame : IProto {
	private int __size;
	#region Members
	private string m_roomKey;
	private string m_roomId;
	private int m_uid;
	#endregion
	public string roomKey {
		get {
			return m_roomKey;
		}
		set {
			m_roomKey = value;
			__size = 0;
		}
	}
	public string roomId {
		get {
			return m_roomId;
		}
		set {
			m_roomId = value;
			__size = 0;
		}
	}
	public int uid {
		get {
			return m_uid;
		}
		set {
			m_uid = value;
			__size = 0;
		}
	}
	public C2S_StartGame () { 
	}
	public C2S_StartGame (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			__size += Serializer.GetSize_Varints(10);
			__size += Serializer.GetSize_String(roomKey);
			// Key 18 is field 2 with wire type 2 (18 >> 3 = 2, 18 & 7 = 2), the length-delimited
			// type used for strings.
			__size += Serializer.GetSize_Varints(18);
			__size += Serializer.GetSize_String(roomId);
			__size += Serializer.GetSize_Varints(24);
			__size += Serializer.GetSize_Varints(uid);

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	/// <summary>
	/// roomKey and roomId are always written, so their values are handed to WriteString even when
	/// they were never assigned and are still null.
	/// </summary>
	public void Serialize(BinaryWriter bw) {
		Serializer.WriteVarints(bw, 10);
		Serializer.WriteString(bw, roomKey);
		Serializer.WriteVarints(bw, 18);
		Serializer.WriteString(bw, roomId);
		Serializer.WriteVarints(bw, 24);
		Serializer.WriteVarints(bw, uid);

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			// Case numbers must stay in step with the keys written in Serialize: case 1 reads a
			// string because key 10 carries wire type 2.
			length -= Serializer.ReadString(br, out m_roomKey);
			break;
		case 2:
			length -= Serializer.ReadString(br, out m_roomId);
			break;
		case 3:
			length -= Serializer.ReadVarints(br, out m_uid);
			break;
		}
		}
	}
}

/// <summary>
/// Sends one always-present varint, sno, as field 1.
/// </summary>
public class C2S_Ack : IProto {
	private int __size;
	#region Members
	private int m_sno;
	#endregion
	public int sno {
		get {
			return m_sno;
		}
		set {
			m_sno = value;
			__size = 0;
		}
	}
	public C2S_Ack () { 
	}
	public C2S_Ack (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			__size += Serializer.GetSize_Varints(8);
			__size += Serializer.GetSize_Varints(sno);

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	public void Serialize(BinaryWriter bw) {
		Serializer.WriteVarints(bw, 8);
		Serializer.WriteVarints(bw, sno);

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			length -= Serializer.ReadVarints(br, out m_sno);
			break;
		}
		}
	}
}

/// <summary>
/// Holds a repeated int list encoded unpacked: every element gets its own key 8 followed by its
/// varint.
/// </summary>
public class C2S_BattleChangeInfo : IProto {
	private int __size;
	#region Members
	private List<int> m_cards = new List<int>();
	#endregion
	/// <summary>
	/// Same copy-on-read rule as the other list fields: use cards_Add, cards_Set or cards_Remove to
	/// edit the stored list and clear the cache.
	/// </summary>
	public List<int> cards {
		get {
			return m_cards.ToList();
		}
		set {
			m_cards=value;
			__size = 0;
		}
	}
	public int cards_Count {
		get {
			return m_cards.Count;
		}
	}
	public int cards_Get(int idx) {
		return m_cards[idx];
	}
	public void cards_Set(int idx, int _val) {
		m_cards[idx] = _val;
		__size = 0;
	}
	public void cards_Remove(int idx) {
		m_cards.RemoveAt(idx);
		__size = 0;
	}
	public void cards_Add(int _val) {
		m_cards.Add(_val);
		__size = 0;
	}
	public C2S_BattleChangeInfo () { 
	}
	public C2S_BattleChangeInfo (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			// With standard varints, cards [3, 200] cost 1 + 1 bytes for 3 and 1 + 2 bytes for
			// 200, which needs two bytes because it is above 127, for 5 bytes in all.
			foreach(var i in m_cards) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints(i);
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	public void Serialize(BinaryWriter bw) {
		foreach(var i in m_cards) {
			Serializer.WriteVarints(bw, 8);
			Serializer.WriteVarints(bw, i);
		}

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			// Each key 8 found adds one element, so repeated keys build up the list in arrival
			// order, appended to any existing elements.
			int val1; length -= Serializer.ReadVarints(br, out val1);
			m_cards.Add(val1);
			break;
		}
		}
	}
}

/// <summary>
/// Two optional strings, msg as field 1 and args as field 2, both length-delimited with keys 10 and
/// 18.
/// </summary>
public class C2S_GMCmd : IProto {
	private int __size;
	#region Members
	private bool m_has_msg;
	private string m_msg;
	private bool m_has_args;
	private string m_args;
	#endregion
	public string msg {
		get {
			return m_msg;
		}
		set {
			m_msg = value;
			m_has_msg = true;
			__size = 0;
		}
	}
	public string args {
		get {
			return m_args;
		}
		set {
			m_args = value;
			m_has_args = true;
			__size = 0;
		}
	}
	public C2S_GMCmd () { 
	}
	public C2S_GMCmd (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			if(m_has_msg) {
				__size += Serializer.GetSize_Varints(10);
				__size += Serializer.GetSize_String(msg);
			}
			if(m_has_args) {
				__size += Serializer.GetSize_Varints(18);
				__size += Serializer.GetSize_String(args);
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	public void Serialize(BinaryWriter bw) {
		if(m_has_msg) {
			Serializer.WriteVarints(bw, 10);
			Serializer.WriteString(bw, msg);
		}
		if(m_has_args) {
			Serializer.WriteVarints(bw, 18);
			Serializer.WriteString(bw, args);
		}

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			length -= Serializer.ReadString(br, out m_msg);
			m_has_msg = true;
			break;
		case 2:
			length -= Serializer.ReadString(br, out m_args);
			m_has_args = true;
			break;
		}
		}
	}
}

/// <summary>
/// Four optional fields: an unsigned id as varint field 1, and strings sk, cmd and args as fields 2
/// to 4 with keys 18, 26 and 34 (26 &gt;&gt; 3 = 3, 34 &gt;&gt; 3 = 4).
/// </summary>
public class C2S_TestMsg : IProto {
	private int __size;
	#region Members
	private bool m_has_id;
	private uint m_id;
	private bool m_has_sk;
	private string m_sk;
	private bool m_has_cmd;
	private string m_cmd;
	private bool m_has_args;
	private string m_args;
	#endregion
	public uint id {
		get {
			return m_id;
		}
		set {
			m_id = value;
			m_has_id = true;
			__size = 0;
		}
	}
	public string sk {
		get {
			return m_sk;
		}
		set {
			m_sk = value;
			m_has_sk = true;
			__size = 0;
		}
	}
	public string cmd {
		get {
			return m_cmd;
		}
		set {
			m_cmd = value;
			m_has_cmd = true;
			__size = 0;
		}
	}
	public string args {
		get {
			return m_args;
		}
		set {
			m_args = value;
			m_has_args = true;
			__size = 0;
		}
	}
	public C2S_TestMsg () { 
	}
	public C2S_TestMsg (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			if(m_has_id) {
				__size += Serializer.GetSize_Varints(8);
				// Widening to ulong keeps every uint value, including those above int.MaxValue, as
				// a non-negative number for the size calculation.
				__size += Serializer.GetSize_Varints((ulong)id);
			}
			if(m_has_sk) {
				__size += Serializer.GetSize_Varints(18);
				__size += Serializer.GetSize_String(sk);
			}
			if(m_has_cmd) {
				__size += Serializer.GetSize_Varints(26);
				__size += Serializer.GetSize_String(cmd);
			}
			if(m_has_args) {
				__size += Serializer.GetSize_Varints(34);
				__size += Serializer.GetSize_String(args);
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	/// <summary>
	/// Writes fields in ascending field order under the same checks as __Size, so the written
	/// length equals that property.
	/// </summary>
	public void Serialize(BinaryWriter bw) {
		if(m_has_id) {
			Serializer.WriteVarints(bw, 8);
			Serializer.WriteVarints(bw, id);
		}
		if(m_has_sk) {
			Serializer.WriteVarints(bw, 18);
			Serializer.WriteString(bw, sk);
		}
		if(m_has_cmd) {
			Serializer.WriteVarints(bw, 26);
			Serializer.WriteString(bw, cmd);
		}
		if(m_has_args) {
			Serializer.WriteVarints(bw, 34);
			Serializer.WriteString(bw, args);
		}

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			length -= Serializer.ReadVarints(br, out m_id);
			m_has_id = true;
			break;
		case 2:
			length -= Serializer.ReadString(br, out m_sk);
			m_has_sk = true;
			break;
		case 3:
			length -= Serializer.ReadString(br, out m_cmd);
			m_has_cmd = true;
			break;
		case 4:
			length -= Serializer.ReadString(br, out m_args);
			m_has_args = true;
			break;
		}
		}
	}
}

/// <summary>
/// Carries an optional unsigned id as field 1 and an optional string ret as field 2, with the same
/// id size handling as C2S_TestMsg.
/// </summary>
public class S2C_TestMsg : IProto {
	private int __size;
	#region Members
	private bool m_has_id;
	private uint m_id;
	private bool m_has_ret;
	private string m_ret;
	#endregion
	public uint id {
		get {
			return m_id;
		}
		set {
			m_id = value;
			m_has_id = true;
			__size = 0;
		}
	}
	public string ret {
		get {
			return m_ret;
		}
		set {
			m_ret = value;
			m_has_ret = true;
			__size = 0;
		}
	}
	public S2C_TestMsg () { 
	}
	public S2C_TestMsg (byte[] data) {
		Deserialize(data);
	}
	public int __Size {
		get {
			if(__size != 0) {
				return __size;
			}

			if(m_has_id) {
				__size += Serializer.GetSize_Varints(8);
				__size += Serializer.GetSize_Varints((ulong)id);
			}
			if(m_has_ret) {
				__size += Serializer.GetSize_Varints(18);
				__size += Serializer.GetSize_String(ret);
			}

			return __size;
		}
	}
	public byte[] Serialize() {
	var mem = new MemoryStream();
	var bw = new BinaryWriter(mem);
	Serialize(bw);
	return mem.ToArray();
	}
	public void Serialize(BinaryWriter bw) {
		if(m_has_id) {
			Serializer.WriteVarints(bw, 8);
			Serializer.WriteVarints(bw, id);
		}
		if(m_has_ret) {
			Serializer.WriteVarints(bw, 18);
			Serializer.WriteString(bw, ret);
		}

	}
	public void Deserialize(byte[] data) {
	var mem = new MemoryStream(data);
	var br = new BinaryReader(mem);
	Deserialize(br, data.Length);
	}
	public void Deserialize(BinaryReader br, int length) {
		while(length > 0) {
		int val;
		length -= Serializer.ReadVarints(br, out val);
		byte field = (byte)(val>>3);
		switch(field) {
		case 1:
			length -= Serializer.ReadVarints(br, out m_id);
			m_has_id = true;
			break;
		case 2:
			// Reads ret as a length-delimited string, matching key 18 written by Serialize, and
			// marks it present.
			length -= Serializer.ReadString(br, out m_ret);
			m_has_ret = true;
			break;
		}
		}
	}
}
}
