/*
 * Converts three config record types to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter: CVSound is read, DailyQuestConfig is both written and read, and
 * DeckConfig is written. Each Read loops over field headers until the reader reports no more
 * fields. It creates the target object lazily on the first field and assigns each known field
 * number to its member, so a later duplicate of a field overwrites an earlier one. Each Write
 * first rejects subclasses, then emits its known fields in ascending field-number order. Unknown
 * field numbers seen on read go into the object's extension data, and the DailyQuestConfig writer
 * appends that data after its known fields, so unrecognised fields survive a read-then-write round
 * trip.
 */
using System;
using tcgData;

public sealed partial class tcgData_proto_ConfigSerializer0 : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills value from source, or a fresh CVSound when value is null, and returns it. Passing an
	/// existing instance merges the incoming fields into it instead of replacing it. Field numbers
	/// map as 1 ID, 2 Path, 3 delay, 4 start and 5 end, and any other number goes to extension
	/// data.
	/// </summary>
	private static global::tcgData.CVSound Read(global::tcgData.CVSound value, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns the next field number, and a result of zero or less ends the
		// loop once the message has no more fields.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// The nested inequality tests act as a switch on the field number. Each else branch
			// handles the field its if ruled out, so the deepest branch is the catch-all for
			// unknown numbers.
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								// Creation is repeated in every branch so the object exists only
								// once a field arrives. NoteObject registers each new instance
								// with the reader right after construction, before any member is
								// assigned.
								if (value == null)
								{
									global::tcgData.CVSound cVSound = new global::tcgData.CVSound();
									global::ProtoBuf.ProtoReader.NoteObject(cVSound, source);
									value = cVSound;
								}
								// Unknown field: the reader copies the raw field into value's
								// extension storage instead of discarding it, which keeps it
								// available to a later writer.
								source.AppendExtensionData(value);
							}
							else
							{
								if (value == null)
								{
									global::tcgData.CVSound cVSound2 = new global::tcgData.CVSound();
									global::ProtoBuf.ProtoReader.NoteObject(cVSound2, source);
									value = cVSound2;
								}
								// Int32 members are simply overwritten. If field 5 appears twice,
								// for example first 100 and then 250, end ends up as 250.
								value.end = source.ReadInt32();
							}
						}
						else
						{
							if (value == null)
							{
								global::tcgData.CVSound cVSound3 = new global::tcgData.CVSound();
								global::ProtoBuf.ProtoReader.NoteObject(cVSound3, source);
								value = cVSound3;
							}
							// Fields may arrive in any order, because each branch sets only its
							// own member and leaves the others as they were.
							value.start = source.ReadInt32();
						}
					}
					else
					{
						if (value == null)
						{
							global::tcgData.CVSound cVSound4 = new global::tcgData.CVSound();
							global::ProtoBuf.ProtoReader.NoteObject(cVSound4, source);
							value = cVSound4;
						}
						value.delay = source.ReadInt32();
					}
				}
				else
				{
					if (value == null)
					{
						global::tcgData.CVSound cVSound5 = new global::tcgData.CVSound();
						global::ProtoBuf.ProtoReader.NoteObject(cVSound5, source);
						value = cVSound5;
					}
					global::tcgData.CVSound cVSound6 = value;
					// A null result from ReadString leaves Path unchanged, so a merged object
					// keeps the Path it already had.
					string text = source.ReadString();
					if (text != null)
					{
						cVSound6.Path = text;
					}
				}
			}
			else
			{
				if (value == null)
				{
					global::tcgData.CVSound cVSound7 = new global::tcgData.CVSound();
					global::ProtoBuf.ProtoReader.NoteObject(cVSound7, source);
					value = cVSound7;
				}
				global::tcgData.CVSound cVSound8 = value;
				// ID follows the same rule as Path: it is assigned only when ReadString gives a
				// non-null string.
				string text2 = source.ReadString();
				if (text2 != null)
				{
					cVSound8.ID = text2;
				}
			}
		}
		// A message with no fields never enters a branch, so the instance is created here instead.
		// This means the caller always gets a non-null object, holding default members in that
		// case.
		if (value == null)
		{
			global::tcgData.CVSound cVSound9 = new global::tcgData.CVSound();
			global::ProtoBuf.ProtoReader.NoteObject(cVSound9, source);
			value = cVSound9;
		}
		return value;
	}

	/// <summary>
	/// Writes fifteen known fields in ascending order. Fields 1-3 and 6-15 are Int32 values, and
	/// fields 4 (Name) and 5 (Comment) are strings. value must be non-null, because GetType is
	/// called on it before anything else.
	/// </summary>
	private static void Write(global::tcgData.DailyQuestConfig value, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact DailyQuestConfig type is accepted. For a subclass instance,
		// ThrowUnexpectedSubtype throws before any byte is written to dest.
		if (value.GetType() != typeof(global::tcgData.DailyQuestConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.DailyQuestConfig), value.GetType());
		}
		int iD = value.ID;
		// Int32 fields are written with no default check, so a zero still costs bytes. The field 1
		// tag is (1<<3)|0 = 8, one byte, followed by one byte for a value of 0. A negative Int32
		// written as a varint takes ten bytes.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		int condition = value.Condition;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(condition, dest);
		int conditionNum = value.ConditionNum;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(conditionNum, dest);
		string name = value.Name;
		// A null Name is left out of the output altogether. Read treats a missing field as leaving
		// the member unchanged, so it does not come back as an empty value.
		if (name != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(name, dest);
		}
		string comment = value.Comment;
		// Comment follows the same rule as Name: field 5 appears only when the string is non-null.
		if (comment != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(comment, dest);
		}
		// Rewards come in four (Reward, RewardNum) pairs on fields 6 to 13, and the local named
		// reward holds Reward1. For field 6 the tag byte is (6<<3)|0 = 48.
		int reward = value.Reward1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward, dest);
		int rewardNum = value.RewardNum1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum, dest);
		int reward2 = value.Reward2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward2, dest);
		int rewardNum2 = value.RewardNum2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum2, dest);
		int reward3 = value.Reward3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward3, dest);
		int rewardNum3 = value.RewardNum3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum3, dest);
		int reward4 = value.Reward4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(reward4, dest);
		int rewardNum4 = value.RewardNum4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(rewardNum4, dest);
		// QuestEntry and QuestEntryParameter are fields 14 and 15. The tag for 15 is 15<<3 = 120,
		// which still fits in one tag byte.
		int questEntry = value.QuestEntry;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(questEntry, dest);
		int questEntryParameter = value.QuestEntryParameter;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(questEntryParameter, dest);
		// Extension data is written last, after every known field. It re-emits any unknown fields
		// that Read stored on this object.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
	}

	/// <summary>
	/// Uses the same lazy-create and merge pattern as the CVSound reader, here with fifteen fields.
	/// The mapping mirrors Write exactly: 1 ID, 2 Condition, 3 ConditionNum, 4 Name, 5 Comment,
	/// 6-13 the reward pairs, 14 QuestEntry and 15 QuestEntryParameter. Both methods must be kept
	/// in step, because a number changed on one side only would send that value into extension data
	/// on the next read.
	/// </summary>
	private static global::tcgData.DailyQuestConfig Read(global::tcgData.DailyQuestConfig value, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Field numbers are tested from 1 upward, so the test for 15 sits deepest and the
			// unknown-field case is the innermost branch.
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (num != 10)
												{
													if (num != 11)
													{
														if (num != 12)
														{
															if (num != 13)
															{
																if (num != 14)
																{
																	if (num != 15)
																	{
																		// Reached for field numbers 16 and above, since the
																		// loop guard excludes anything zero or below.
																		if (value == null)
																		{
																			global::tcgData.DailyQuestConfig dailyQuestConfig = new global::tcgData.DailyQuestConfig();
																			global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig, source);
																			value = dailyQuestConfig;
																		}
																		// Unknown field: the reader stores it on value, and
																		// Write later appends it again through
																		// ProtoWriter.AppendExtensionData.
																		source.AppendExtensionData(value);
																	}
																	else
																	{
																		if (value == null)
																		{
																			global::tcgData.DailyQuestConfig dailyQuestConfig2 = new global::tcgData.DailyQuestConfig();
																			global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig2, source);
																			value = dailyQuestConfig2;
																		}
																		// Assignments are independent of arrival order. A
																		// message carrying only field 15 sets
																		// QuestEntryParameter and leaves every other member
																		// at its current value.
																		value.QuestEntryParameter = source.ReadInt32();
																	}
																}
																else
																{
																	if (value == null)
																	{
																		global::tcgData.DailyQuestConfig dailyQuestConfig3 = new global::tcgData.DailyQuestConfig();
																		global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig3, source);
																		value = dailyQuestConfig3;
																	}
																	value.QuestEntry = source.ReadInt32();
																}
															}
															else
															{
																if (value == null)
																{
																	global::tcgData.DailyQuestConfig dailyQuestConfig4 = new global::tcgData.DailyQuestConfig();
																	global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig4, source);
																	value = dailyQuestConfig4;
																}
																value.RewardNum4 = source.ReadInt32();
															}
														}
														else
														{
															if (value == null)
															{
																global::tcgData.DailyQuestConfig dailyQuestConfig5 = new global::tcgData.DailyQuestConfig();
																global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig5, source);
																value = dailyQuestConfig5;
															}
															value.Reward4 = source.ReadInt32();
														}
													}
													else
													{
														if (value == null)
														{
															global::tcgData.DailyQuestConfig dailyQuestConfig6 = new global::tcgData.DailyQuestConfig();
															global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig6, source);
															value = dailyQuestConfig6;
														}
														// Each reward pair is read field by field with no
														// pairing check. A message carrying only field 11
														// sets RewardNum3 and leaves Reward3 as it was.
														value.RewardNum3 = source.ReadInt32();
													}
												}
												else
												{
													if (value == null)
													{
														global::tcgData.DailyQuestConfig dailyQuestConfig7 = new global::tcgData.DailyQuestConfig();
														global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig7, source);
														value = dailyQuestConfig7;
													}
													value.Reward3 = source.ReadInt32();
												}
											}
											else
											{
												if (value == null)
												{
													global::tcgData.DailyQuestConfig dailyQuestConfig8 = new global::tcgData.DailyQuestConfig();
													global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig8, source);
													value = dailyQuestConfig8;
												}
												// With duplicate occurrences of the same field, the
												// last one wins. For example, field 9 sent as 3 and
												// then 5 leaves RewardNum2 at 5.
												value.RewardNum2 = source.ReadInt32();
											}
										}
										else
										{
											if (value == null)
											{
												global::tcgData.DailyQuestConfig dailyQuestConfig9 = new global::tcgData.DailyQuestConfig();
												global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig9, source);
												value = dailyQuestConfig9;
											}
											value.Reward2 = source.ReadInt32();
										}
									}
									else
									{
										if (value == null)
										{
											global::tcgData.DailyQuestConfig dailyQuestConfig10 = new global::tcgData.DailyQuestConfig();
											global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig10, source);
											value = dailyQuestConfig10;
										}
										value.RewardNum1 = source.ReadInt32();
									}
								}
								else
								{
									if (value == null)
									{
										global::tcgData.DailyQuestConfig dailyQuestConfig11 = new global::tcgData.DailyQuestConfig();
										global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig11, source);
										value = dailyQuestConfig11;
									}
									value.Reward1 = source.ReadInt32();
								}
							}
							else
							{
								if (value == null)
								{
									global::tcgData.DailyQuestConfig dailyQuestConfig12 = new global::tcgData.DailyQuestConfig();
									global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig12, source);
									value = dailyQuestConfig12;
								}
								global::tcgData.DailyQuestConfig dailyQuestConfig13 = value;
								// As with CVSound, a null string from the reader leaves Comment
								// unchanged. The same holds for Name below.
								string text = source.ReadString();
								if (text != null)
								{
									dailyQuestConfig13.Comment = text;
								}
							}
						}
						else
						{
							if (value == null)
							{
								global::tcgData.DailyQuestConfig dailyQuestConfig14 = new global::tcgData.DailyQuestConfig();
								global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig14, source);
								value = dailyQuestConfig14;
							}
							global::tcgData.DailyQuestConfig dailyQuestConfig15 = value;
							string text2 = source.ReadString();
							if (text2 != null)
							{
								dailyQuestConfig15.Name = text2;
							}
						}
					}
					else
					{
						if (value == null)
						{
							global::tcgData.DailyQuestConfig dailyQuestConfig16 = new global::tcgData.DailyQuestConfig();
							global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig16, source);
							value = dailyQuestConfig16;
						}
						value.ConditionNum = source.ReadInt32();
					}
				}
				else
				{
					if (value == null)
					{
						global::tcgData.DailyQuestConfig dailyQuestConfig17 = new global::tcgData.DailyQuestConfig();
						global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig17, source);
						value = dailyQuestConfig17;
					}
					value.Condition = source.ReadInt32();
				}
			}
			else
			{
				if (value == null)
				{
					global::tcgData.DailyQuestConfig dailyQuestConfig18 = new global::tcgData.DailyQuestConfig();
					global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig18, source);
					value = dailyQuestConfig18;
				}
				value.ID = source.ReadInt32();
			}
		}
		// A message with no fields still yields a new DailyQuestConfig registered through
		// NoteObject. The result is never null, and all its members keep their defaults.
		if (value == null)
		{
			global::tcgData.DailyQuestConfig dailyQuestConfig19 = new global::tcgData.DailyQuestConfig();
			global::ProtoBuf.ProtoReader.NoteObject(dailyQuestConfig19, source);
			value = dailyQuestConfig19;
		}
		return value;
	}

	/// <summary>
	/// Writes 53 Int32 fields: ID, Actor and HeroEquip on fields 1-3, then Card1 to Card50 on
	/// fields 4-53. Card n always sits at field n + 3, so Card50 is at field 53. Every slot is
	/// written, zeros included, so each DeckConfig message carries all 53 known fields.
	/// </summary>
	private static void Write(global::tcgData.DeckConfig value, global::ProtoBuf.ProtoWriter dest)
	{
		// The exact-type check runs before anything is written, so a rejected subclass leaves dest
		// untouched by this method. value must be non-null.
		if (value.GetType() != typeof(global::tcgData.DeckConfig))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::tcgData.DeckConfig), value.GetType());
		}
		int iD = value.ID;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(iD, dest);
		int actor = value.Actor;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(actor, dest);
		int heroEquip = value.HeroEquip;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(heroEquip, dest);
		// From here on, each card goes to field n + 3. The local card holds Card1, which is
		// written as field 4.
		int card = value.Card1;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card, dest);
		int card2 = value.Card2;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card2, dest);
		int card3 = value.Card3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card3, dest);
		int card4 = value.Card4;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card4, dest);
		int card5 = value.Card5;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card5, dest);
		int card6 = value.Card6;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card6, dest);
		int card7 = value.Card7;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card7, dest);
		int card8 = value.Card8;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card8, dest);
		int card9 = value.Card9;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card9, dest);
		int card10 = value.Card10;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card10, dest);
		int card11 = value.Card11;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card11, dest);
		int card12 = value.Card12;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card12, dest);
		// Card13 at field 16 is the first card whose tag needs two bytes. Its tag is (16<<3)|0 =
		// 128, which is past the one-byte varint range of 0-127.
		int card13 = value.Card13;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card13, dest);
		int card14 = value.Card14;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card14, dest);
		int card15 = value.Card15;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card15, dest);
		int card16 = value.Card16;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card16, dest);
		int card17 = value.Card17;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card17, dest);
		int card18 = value.Card18;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card18, dest);
		int card19 = value.Card19;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card19, dest);
		int card20 = value.Card20;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card20, dest);
		int card21 = value.Card21;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card21, dest);
		int card22 = value.Card22;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card22, dest);
		int card23 = value.Card23;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card23, dest);
		int card24 = value.Card24;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card24, dest);
		int card25 = value.Card25;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card25, dest);
		int card26 = value.Card26;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card26, dest);
		int card27 = value.Card27;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card27, dest);
		int card28 = value.Card28;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card28, dest);
		int card29 = value.Card29;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card29, dest);
		int card30 = value.Card30;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card30, dest);
		int card31 = value.Card31;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card31, dest);
		int card32 = value.Card32;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card32, dest);
		int card33 = value.Card33;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card33, dest);
		int card34 = value.Card34;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card34, dest);
		int card35 = value.Card35;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card35, dest);
		int card36 = value.Card36;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card36, dest);
		int card37 = value.Card37;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card37, dest);
		int card38 = value.Card38;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card38, dest);
		int card39 = value.Card39;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card39, dest);
		int card40 = value.Card40;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card40, dest);
		int card41 = value.Card41;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(44, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card41, dest);
		int card42 = value.Card42;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(45, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card42, dest);
		int card43 = value.Card43;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(46, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card43, dest);
		int card44 = value.Card44;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(47, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card44, dest);
		int card45 = value.Card45;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(48, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card45, dest);
		int card46 = value.Card46;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(49, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card46, dest);
		int card47 = value.Card47;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(50, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card47, dest);
		int card48 = value.Card48;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(51, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card48, dest);
		int card49 = value.Card49;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(52, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card49, dest);
		// Card50 at field 53 is the last card. Its tag is 53<<3 = 424, which takes two varint
		// bytes.
		int card50 = value.Card50;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(53, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(card50, dest);
		// Extension data follows the 53 known fields and emits any unknown fields held on value.
		// Changing a card's field number would move that value out of the sequence the fields are
		// written in.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
	}
}
