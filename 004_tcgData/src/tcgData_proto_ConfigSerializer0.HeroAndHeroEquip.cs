/*
 * Converts two configuration records, tcgData.HeroConfig and tcgData.HeroEquipConfig, to and from
 * the protobuf wire format using protobuf-net's low-level ProtoWriter and ProtoReader. Each type
 * has a Write and a Read. Write emits the members in ascending field-number order: integers
 * always, strings only when non-null, and then any unknown fields kept on the object. Read loops
 * over field headers, picks a property by field number, and assigns into an instance it creates
 * the first time it needs one. The field numbers in each Write must match those in the matching
 * Read, because the number is the only link between a wire field and a property. Read accepts an
 * existing instance to merge into, or null, and never returns null.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class tcgData_proto_ConfigSerializer0 : TypeModel
{
	/// <summary>
	/// Emits the HeroConfig members as protobuf fields numbered 1 to 38, in ascending order. This
	/// method writes only the fields; it adds no length prefix and no group markers around them.
	/// </summary>
	private static void Write(tcgData.HeroConfig config, ProtoWriter writer)
	{
		// Compares the exact runtime type, so a subclass of HeroConfig throws here rather than
		// being written with only its base members.
		if (config.GetType() != typeof(tcgData.HeroConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.HeroConfig), config.GetType());
		}
		// Integer members are written even when zero, so fields 1, 19, 23 and 33 to 35 are on the
		// wire for every record. For example, field 1 with Variant gives the tag (1 << 3) | 0 = 8,
		// one byte, followed by the value as a varint, so an ID of 300 becomes 0xAC 0x02.
		int ID = config.ID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// A negative value is sign-extended to 64 bits before varint encoding, so -1 takes ten
		// bytes on the wire instead of one.
		ProtoWriter.WriteInt32(ID, writer);
		string hero_Name = config.Hero_Name;
		// A null string is skipped entirely rather than written as empty. On reading, the property
		// then keeps whatever value the target object already holds. An empty string is still
		// written, as tag 0x12 followed by a length of 0.
		if (hero_Name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(hero_Name, writer);
		}
		// Tavern_Name, Hero_Icon, Hurt_Icon, Dead_Icon, Group_Icon and Full_Body follow as fields
		// 3 to 8, all strings with the same null check.
		string tavern_Name = config.Tavern_Name;
		if (tavern_Name != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(tavern_Name, writer);
		}
		string hero_Icon = config.Hero_Icon;
		if (hero_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(hero_Icon, writer);
		}
		string hurt_Icon = config.Hurt_Icon;
		if (hurt_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(hurt_Icon, writer);
		}
		string dead_Icon = config.Dead_Icon;
		if (dead_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(dead_Icon, writer);
		}
		string group_Icon = config.Group_Icon;
		if (group_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(group_Icon, writer);
		}
		string full_Body = config.Full_Body;
		if (full_Body != null)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			ProtoWriter.WriteString(full_Body, writer);
		}
		// Fields 9 to 18 hold Face1_Icon through Face10_Icon, each at its index plus 8. Read
		// relies on the same mapping, so inserting or removing a face field here shifts every
		// later number.
		string face1_Icon = config.Face1_Icon;
		if (face1_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			ProtoWriter.WriteString(face1_Icon, writer);
		}
		string face2_Icon = config.Face2_Icon;
		if (face2_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(face2_Icon, writer);
		}
		string face3_Icon = config.Face3_Icon;
		if (face3_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(face3_Icon, writer);
		}
		string face4_Icon = config.Face4_Icon;
		if (face4_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			ProtoWriter.WriteString(face4_Icon, writer);
		}
		string face5_Icon = config.Face5_Icon;
		if (face5_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
			ProtoWriter.WriteString(face5_Icon, writer);
		}
		string face6_Icon = config.Face6_Icon;
		if (face6_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
			ProtoWriter.WriteString(face6_Icon, writer);
		}
		string face7_Icon = config.Face7_Icon;
		if (face7_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
			ProtoWriter.WriteString(face7_Icon, writer);
		}
		// From field 16 on, each tag needs two varint bytes. Field 16 with String gives (16 << 3)
		// | 2 = 130, written as 0x82 0x01, while field 15 gives 122 and fits in one byte.
		string face8_Icon = config.Face8_Icon;
		if (face8_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
			ProtoWriter.WriteString(face8_Icon, writer);
		}
		string face9_Icon = config.Face9_Icon;
		if (face9_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
			ProtoWriter.WriteString(face9_Icon, writer);
		}
		string face10_Icon = config.Face10_Icon;
		if (face10_Icon != null)
		{
			ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
			ProtoWriter.WriteString(face10_Icon, writer);
		}
		// Align_Main is the only integer among fields 2 to 22. It is written with no null check
		// between the Face10_Icon and Align_Text strings.
		int align_Main = config.Align_Main;
		ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
		ProtoWriter.WriteInt32(align_Main, writer);
		string align_Text = config.Align_Text;
		if (align_Text != null)
		{
			ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
			ProtoWriter.WriteString(align_Text, writer);
		}
		// Default_GroupName and OpenTalk are fields 21 and 22, both optional strings.
		string default_GroupName = config.Default_GroupName;
		if (default_GroupName != null)
		{
			ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
			ProtoWriter.WriteString(default_GroupName, writer);
		}
		string openTalk = config.OpenTalk;
		if (openTalk != null)
		{
			ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
			ProtoWriter.WriteString(openTalk, writer);
		}
		// CardId is written as field 23. Its tag is (23 << 3) | 0 = 184, which encodes as 0xB8
		// 0x01.
		int cardId = config.CardId;
		ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
		ProtoWriter.WriteInt32(cardId, writer);
		// The local say holds Say1, which goes to field 24. Say1 to Say6 occupy fields 24 to 29 in
		// order.
		string say = config.Say1;
		if (say != null)
		{
			ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
			ProtoWriter.WriteString(say, writer);
		}
		string say2 = config.Say2;
		if (say2 != null)
		{
			ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
			ProtoWriter.WriteString(say2, writer);
		}
		string say3 = config.Say3;
		if (say3 != null)
		{
			ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
			ProtoWriter.WriteString(say3, writer);
		}
		string say4 = config.Say4;
		if (say4 != null)
		{
			ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
			ProtoWriter.WriteString(say4, writer);
		}
		string say5 = config.Say5;
		if (say5 != null)
		{
			ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
			ProtoWriter.WriteString(say5, writer);
		}
		string say6 = config.Say6;
		if (say6 != null)
		{
			ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
			ProtoWriter.WriteString(say6, writer);
		}
		// Body_Area, Face_Area and Gal_Area are fields 30 to 32. Like the other strings, a null
		// value is left out and the gap in numbering on the wire is harmless to Read.
		string body_Area = config.Body_Area;
		if (body_Area != null)
		{
			ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
			ProtoWriter.WriteString(body_Area, writer);
		}
		string face_Area = config.Face_Area;
		if (face_Area != null)
		{
			ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
			ProtoWriter.WriteString(face_Area, writer);
		}
		string gal_Area = config.Gal_Area;
		if (gal_Area != null)
		{
			ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
			ProtoWriter.WriteString(gal_Area, writer);
		}
		// Fields 33 to 35 are three integers written back to back with no null check. Field 34
		// carries UnlockFeature1 and field 35 UnlockFeature2, and their string counterparts follow
		// at 36 and 37.
		int unlockStage = config.UnlockStage;
		ProtoWriter.WriteFieldHeader(33, WireType.Variant, writer);
		ProtoWriter.WriteInt32(unlockStage, writer);
		int unlockFeature = config.UnlockFeature1;
		ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
		ProtoWriter.WriteInt32(unlockFeature, writer);
		int unlockFeature2 = config.UnlockFeature2;
		ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
		ProtoWriter.WriteInt32(unlockFeature2, writer);
		string unlockFeature1Str = config.UnlockFeature1Str;
		if (unlockFeature1Str != null)
		{
			ProtoWriter.WriteFieldHeader(36, WireType.String, writer);
			ProtoWriter.WriteString(unlockFeature1Str, writer);
		}
		string unlockFeature2Str = config.UnlockFeature2Str;
		if (unlockFeature2Str != null)
		{
			ProtoWriter.WriteFieldHeader(37, WireType.String, writer);
			ProtoWriter.WriteString(unlockFeature2Str, writer);
		}
		// CV_Author is the highest known field, 38. Its tag (38 << 3) | 2 = 306 encodes as 0xB2
		// 0x02.
		string CV_Author = config.CV_Author;
		if (CV_Author != null)
		{
			ProtoWriter.WriteFieldHeader(38, WireType.String, writer);
			ProtoWriter.WriteString(CV_Author, writer);
		}
		// Writes back any fields that Read could not map and stored on this object. They are
		// always placed after every known field, so their original position among the known fields
		// is not kept, but their data survives a read-then-write cycle.
		ProtoWriter.AppendExtensionData(config, writer);
	}

	/// <summary>
	/// Reads HeroConfig fields until ReadFieldHeader returns 0 or less. A non-null config is
	/// updated in place, so any property whose field is absent keeps its prior value. Fields may
	/// arrive in any order, and a repeated field number simply overwrites, so the last occurrence
	/// wins.
	/// </summary>
	private static tcgData.HeroConfig Read(tcgData.HeroConfig config, ProtoReader reader)
	{
		// num holds the field number of the current header. The nested if/else chain below
		// dispatches on it linearly, testing from 1 upward.
		int num;
		// Each pass reads one header, and its branch must consume that field's payload through a
		// typed read or AppendExtensionData, because the next header is read from wherever the
		// payload read stops.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// The outermost test handles field 1, and each miss falls one level deeper. Field 38
			// therefore costs 38 comparisons, and any higher number passes all of them to reach
			// the innermost branch.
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
																		if (num != 16)
																		{
																			if (num != 17)
																			{
																				if (num != 18)
																				{
																					if (num != 19)
																					{
																						if (num != 20)
																						{
																							if (num != 21)
																							{
																								if (num != 22)
																								{
																									if (num != 23)
																									{
																										if (num != 24)
																										{
																											if (num != 25)
																											{
																												if (num != 26)
																												{
																													if (num != 27)
																													{
																														if (num != 28)
																														{
																															if (num != 29)
																															{
																																if (num != 30)
																																{
																																	if (num != 31)
																																	{
																																		if (num != 32)
																																		{
																																			if (num != 33)
																																			{
																																				if (num != 34)
																																				{
																																					if (num != 35)
																																					{
																																						if (num != 36)
																																						{
																																							if (num != 37)
																																							{
																																								// Reached only for field numbers above 38. The loop
																																								// admits numbers of 1 or more, and every number from
																																								// 1 to 38 is matched by a branch above.
																																								if (num != 38)
																																								{
																																									// Every branch repeats this lazy creation, so the
																																									// object exists before anything is assigned to it.
																																									// NoteObject registers the new instance with the
																																									// reader straight after construction.
																																									if (config == null)
																																									{
																																										config = new tcgData.HeroConfig();
																																										ProtoReader.NoteObject(config, reader);
																																									}
																																									// Stores the unrecognised field, including its
																																									// payload, on the object, so Write can emit it again
																																									// through AppendExtensionData.
																																									reader.AppendExtensionData(config);
																																								}
																																								else
																																								{
																																									// The branch is chosen by field number alone. Any
																																									// check of the wire type is left to the ReadString
																																									// or ReadInt32 call.
																																									if (config == null)
																																									{
																																										config = new tcgData.HeroConfig();
																																										ProtoReader.NoteObject(config, reader);
																																									}
																																									// heroConfig is the same reference as config, so
																																									// assigning through it changes the object that is
																																									// returned.
																																									tcgData.HeroConfig heroConfig = config;
																																									string text = reader.ReadString();
																																									// A null result leaves CV_Author unchanged, which
																																									// matters when merging into an existing config that
																																									// already has a value.
																																									if (text != null)
																																									{
																																										heroConfig.CV_Author = text;
																																									}
																																								}
																																							}
																																							else
																																							{
																																								if (config == null)
																																								{
																																									config = new tcgData.HeroConfig();
																																									ProtoReader.NoteObject(config, reader);
																																								}
																																								tcgData.HeroConfig heroConfig = config;
																																								string text = reader.ReadString();
																																								if (text != null)
																																								{
																																									// Field 37 maps to UnlockFeature2Str, matching
																																									// Write. Exchanging the numbers of 36 and 37 in only
																																									// one of the two methods would swap the two strings
																																									// without any error.
																																									heroConfig.UnlockFeature2Str = text;
																																								}
																																							}
																																						}
																																						else
																																						{
																																							if (config == null)
																																							{
																																								config = new tcgData.HeroConfig();
																																								ProtoReader.NoteObject(config, reader);
																																							}
																																							tcgData.HeroConfig heroConfig = config;
																																							string text = reader.ReadString();
																																							if (text != null)
																																							{
																																								heroConfig.UnlockFeature1Str = text;
																																							}
																																						}
																																					}
																																					else
																																					{
																																						// Field 35 is UnlockFeature2 and field 34 is
																																						// UnlockFeature1. Both are read as varint integers,
																																						// the inverse of WriteInt32 in Write.
																																						if (config == null)
																																						{
																																							config = new tcgData.HeroConfig();
																																							ProtoReader.NoteObject(config, reader);
																																						}
																																						config.UnlockFeature2 = reader.ReadInt32();
																																					}
																																				}
																																				else
																																				{
																																					if (config == null)
																																					{
																																						config = new tcgData.HeroConfig();
																																						ProtoReader.NoteObject(config, reader);
																																					}
																																					config.UnlockFeature1 = reader.ReadInt32();
																																				}
																																			}
																																			else
																																			{
																																				if (config == null)
																																				{
																																					config = new tcgData.HeroConfig();
																																					ProtoReader.NoteObject(config, reader);
																																				}
																																				// Field 33 sets UnlockStage. A record written by
																																				// Write always contains it, even when the value is
																																				// zero.
																																				config.UnlockStage = reader.ReadInt32();
																																			}
																																		}
																																		else
																																		{
																																			if (config == null)
																																			{
																																				config = new tcgData.HeroConfig();
																																				ProtoReader.NoteObject(config, reader);
																																			}
																																			tcgData.HeroConfig heroConfig = config;
																																			string text = reader.ReadString();
																																			if (text != null)
																																			{
																																				// Field 32 is Gal_Area. Fields 30 and 31 below fill
																																				// Face_Area and Body_Area.
																																				heroConfig.Gal_Area = text;
																																			}
																																		}
																																	}
																																	else
																																	{
																																		if (config == null)
																																		{
																																			config = new tcgData.HeroConfig();
																																			ProtoReader.NoteObject(config, reader);
																																		}
																																		tcgData.HeroConfig heroConfig = config;
																																		string text = reader.ReadString();
																																		if (text != null)
																																		{
																																			heroConfig.Face_Area = text;
																																		}
																																	}
																																}
																																else
																																{
																																	if (config == null)
																																	{
																																		config = new tcgData.HeroConfig();
																																		ProtoReader.NoteObject(config, reader);
																																	}
																																	tcgData.HeroConfig heroConfig = config;
																																	string text = reader.ReadString();
																																	if (text != null)
																																	{
																																		heroConfig.Body_Area = text;
																																	}
																																}
																															}
																															else
																															{
																																if (config == null)
																																{
																																	config = new tcgData.HeroConfig();
																																	ProtoReader.NoteObject(config, reader);
																																}
																																tcgData.HeroConfig heroConfig = config;
																																string text = reader.ReadString();
																																if (text != null)
																																{
																																	// Fields 24 to 29 fill Say1 through Say6. This
																																	// branch, field 29, is the last of them.
																																	heroConfig.Say6 = text;
																																}
																															}
																														}
																														else
																														{
																															if (config == null)
																															{
																																config = new tcgData.HeroConfig();
																																ProtoReader.NoteObject(config, reader);
																															}
																															tcgData.HeroConfig heroConfig = config;
																															string text = reader.ReadString();
																															if (text != null)
																															{
																																heroConfig.Say5 = text;
																															}
																														}
																													}
																													else
																													{
																														if (config == null)
																														{
																															config = new tcgData.HeroConfig();
																															ProtoReader.NoteObject(config, reader);
																														}
																														tcgData.HeroConfig heroConfig = config;
																														string text = reader.ReadString();
																														if (text != null)
																														{
																															heroConfig.Say4 = text;
																														}
																													}
																												}
																												else
																												{
																													if (config == null)
																													{
																														config = new tcgData.HeroConfig();
																														ProtoReader.NoteObject(config, reader);
																													}
																													tcgData.HeroConfig heroConfig = config;
																													string text = reader.ReadString();
																													if (text != null)
																													{
																														heroConfig.Say3 = text;
																													}
																												}
																											}
																											else
																											{
																												if (config == null)
																												{
																													config = new tcgData.HeroConfig();
																													ProtoReader.NoteObject(config, reader);
																												}
																												tcgData.HeroConfig heroConfig = config;
																												string text = reader.ReadString();
																												if (text != null)
																												{
																													heroConfig.Say2 = text;
																												}
																											}
																										}
																										else
																										{
																											if (config == null)
																											{
																												config = new tcgData.HeroConfig();
																												ProtoReader.NoteObject(config, reader);
																											}
																											tcgData.HeroConfig heroConfig = config;
																											string text = reader.ReadString();
																											if (text != null)
																											{
																												heroConfig.Say1 = text;
																											}
																										}
																									}
																									else
																									{
																										if (config == null)
																										{
																											config = new tcgData.HeroConfig();
																											ProtoReader.NoteObject(config, reader);
																										}
																										// Field 23 sets CardId. ReadInt32 decodes the varint
																										// produced by WriteInt32, so a -1 that took ten
																										// bytes on the wire comes back as -1.
																										config.CardId = reader.ReadInt32();
																									}
																								}
																								else
																								{
																									if (config == null)
																									{
																										config = new tcgData.HeroConfig();
																										ProtoReader.NoteObject(config, reader);
																									}
																									tcgData.HeroConfig heroConfig = config;
																									string text = reader.ReadString();
																									if (text != null)
																									{
																										// Field 22 is OpenTalk and field 21 below is
																										// Default_GroupName.
																										heroConfig.OpenTalk = text;
																									}
																								}
																							}
																							else
																							{
																								if (config == null)
																								{
																									config = new tcgData.HeroConfig();
																									ProtoReader.NoteObject(config, reader);
																								}
																								tcgData.HeroConfig heroConfig = config;
																								string text = reader.ReadString();
																								if (text != null)
																								{
																									heroConfig.Default_GroupName = text;
																								}
																							}
																						}
																						else
																						{
																							if (config == null)
																							{
																								config = new tcgData.HeroConfig();
																								ProtoReader.NoteObject(config, reader);
																							}
																							tcgData.HeroConfig heroConfig = config;
																							string text = reader.ReadString();
																							if (text != null)
																							{
																								heroConfig.Align_Text = text;
																							}
																						}
																					}
																					else
																					{
																						if (config == null)
																						{
																							config = new tcgData.HeroConfig();
																							ProtoReader.NoteObject(config, reader);
																						}
																						// Field 19, Align_Main, is the only integer between
																						// the string fields 2 and 22.
																						config.Align_Main = reader.ReadInt32();
																					}
																				}
																				else
																				{
																					if (config == null)
																					{
																						config = new tcgData.HeroConfig();
																						ProtoReader.NoteObject(config, reader);
																					}
																					tcgData.HeroConfig heroConfig = config;
																					string text = reader.ReadString();
																					if (text != null)
																					{
																						// Fields 9 to 18 map back to Face1_Icon through
																						// Face10_Icon, the inverse of the plus-8 numbering
																						// in Write. This branch handles field 18.
																						heroConfig.Face10_Icon = text;
																					}
																				}
																			}
																			else
																			{
																				if (config == null)
																				{
																					config = new tcgData.HeroConfig();
																					ProtoReader.NoteObject(config, reader);
																				}
																				tcgData.HeroConfig heroConfig = config;
																				string text = reader.ReadString();
																				if (text != null)
																				{
																					heroConfig.Face9_Icon = text;
																				}
																			}
																		}
																		else
																		{
																			if (config == null)
																			{
																				config = new tcgData.HeroConfig();
																				ProtoReader.NoteObject(config, reader);
																			}
																			tcgData.HeroConfig heroConfig = config;
																			string text = reader.ReadString();
																			if (text != null)
																			{
																				heroConfig.Face8_Icon = text;
																			}
																		}
																	}
																	else
																	{
																		if (config == null)
																		{
																			config = new tcgData.HeroConfig();
																			ProtoReader.NoteObject(config, reader);
																		}
																		tcgData.HeroConfig heroConfig = config;
																		string text = reader.ReadString();
																		if (text != null)
																		{
																			heroConfig.Face7_Icon = text;
																		}
																	}
																}
																else
																{
																	if (config == null)
																	{
																		config = new tcgData.HeroConfig();
																		ProtoReader.NoteObject(config, reader);
																	}
																	tcgData.HeroConfig heroConfig = config;
																	string text = reader.ReadString();
																	if (text != null)
																	{
																		heroConfig.Face6_Icon = text;
																	}
																}
															}
															else
															{
																if (config == null)
																{
																	config = new tcgData.HeroConfig();
																	ProtoReader.NoteObject(config, reader);
																}
																tcgData.HeroConfig heroConfig = config;
																string text = reader.ReadString();
																if (text != null)
																{
																	heroConfig.Face5_Icon = text;
																}
															}
														}
														else
														{
															if (config == null)
															{
																config = new tcgData.HeroConfig();
																ProtoReader.NoteObject(config, reader);
															}
															tcgData.HeroConfig heroConfig = config;
															string text = reader.ReadString();
															if (text != null)
															{
																heroConfig.Face4_Icon = text;
															}
														}
													}
													else
													{
														if (config == null)
														{
															config = new tcgData.HeroConfig();
															ProtoReader.NoteObject(config, reader);
														}
														tcgData.HeroConfig heroConfig = config;
														string text = reader.ReadString();
														if (text != null)
														{
															heroConfig.Face3_Icon = text;
														}
													}
												}
												else
												{
													if (config == null)
													{
														config = new tcgData.HeroConfig();
														ProtoReader.NoteObject(config, reader);
													}
													tcgData.HeroConfig heroConfig = config;
													string text = reader.ReadString();
													if (text != null)
													{
														heroConfig.Face2_Icon = text;
													}
												}
											}
											else
											{
												if (config == null)
												{
													config = new tcgData.HeroConfig();
													ProtoReader.NoteObject(config, reader);
												}
												tcgData.HeroConfig heroConfig = config;
												string text = reader.ReadString();
												if (text != null)
												{
													heroConfig.Face1_Icon = text;
												}
											}
										}
										else
										{
											if (config == null)
											{
												config = new tcgData.HeroConfig();
												ProtoReader.NoteObject(config, reader);
											}
											tcgData.HeroConfig heroConfig = config;
											string text = reader.ReadString();
											if (text != null)
											{
												// Field 8 is Full_Body. Fields 3 to 7 below fill
												// Tavern_Name, Hero_Icon, Hurt_Icon, Dead_Icon and
												// Group_Icon.
												heroConfig.Full_Body = text;
											}
										}
									}
									else
									{
										if (config == null)
										{
											config = new tcgData.HeroConfig();
											ProtoReader.NoteObject(config, reader);
										}
										tcgData.HeroConfig heroConfig = config;
										string text = reader.ReadString();
										if (text != null)
										{
											heroConfig.Group_Icon = text;
										}
									}
								}
								else
								{
									if (config == null)
									{
										config = new tcgData.HeroConfig();
										ProtoReader.NoteObject(config, reader);
									}
									tcgData.HeroConfig heroConfig = config;
									string text = reader.ReadString();
									if (text != null)
									{
										heroConfig.Dead_Icon = text;
									}
								}
							}
							else
							{
								if (config == null)
								{
									config = new tcgData.HeroConfig();
									ProtoReader.NoteObject(config, reader);
								}
								tcgData.HeroConfig heroConfig = config;
								string text = reader.ReadString();
								if (text != null)
								{
									heroConfig.Hurt_Icon = text;
								}
							}
						}
						else
						{
							if (config == null)
							{
								config = new tcgData.HeroConfig();
								ProtoReader.NoteObject(config, reader);
							}
							tcgData.HeroConfig heroConfig = config;
							string text = reader.ReadString();
							if (text != null)
							{
								heroConfig.Hero_Icon = text;
							}
						}
					}
					else
					{
						if (config == null)
						{
							config = new tcgData.HeroConfig();
							ProtoReader.NoteObject(config, reader);
						}
						tcgData.HeroConfig heroConfig = config;
						string text = reader.ReadString();
						if (text != null)
						{
							heroConfig.Tavern_Name = text;
						}
					}
				}
				else
				{
					if (config == null)
					{
						config = new tcgData.HeroConfig();
						ProtoReader.NoteObject(config, reader);
					}
					tcgData.HeroConfig heroConfig = config;
					string text = reader.ReadString();
					if (text != null)
					{
						// Field 2 is Hero_Name. As with every string here, a null result does not
						// overwrite an existing value.
						heroConfig.Hero_Name = text;
					}
				}
			}
			else
			{
				if (config == null)
				{
					config = new tcgData.HeroConfig();
					ProtoReader.NoteObject(config, reader);
				}
				// Field 1 is the ID. If it appears twice, the later value replaces the earlier
				// one.
				config.ID = reader.ReadInt32();
			}
		}
		// Covers a message with no fields. For example, on a zero-length payload the first
		// ReadFieldHeader returns 0 and the loop body never runs. If no instance was passed in,
		// this creates and registers one, so the method never returns null.
		if (config == null)
		{
			config = new tcgData.HeroConfig();
			ProtoReader.NoteObject(config, reader);
		}
		// Returns either the caller's instance, updated in place, or the instance created during
		// reading.
		return config;
	}

	/// <summary>
	/// Emits HeroEquipConfig as six fields: ID at 1, Hero_Name at 2, and Weapon, Armor, Jewelry and
	/// Artifact at 3 to 6 in that order.
	/// </summary>
	private static void Write(tcgData.HeroEquipConfig config, ProtoWriter writer)
	{
		// As with HeroConfig, only the exact type is accepted, and a subclass throws before
		// anything is written.
		if (config.GetType() != typeof(tcgData.HeroEquipConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(tcgData.HeroEquipConfig), config.GetType());
		}
		// Hero_Name is the only member that can be left out. A record with a null Hero_Name, all
		// integers zero and no stored unknown fields encodes to ten bytes: five one-byte tags,
		// each followed by a one-byte zero.
		int id = config.ID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		string hero_Name = config.Hero_Name;
		if (hero_Name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(hero_Name, writer);
		}
		// Field 3 with Variant gives the tag (3 << 3) | 0 = 24, or 0x18. Fields 4 to 6 follow the
		// same pattern with tags 0x20, 0x28 and 0x30.
		int weapon = config.Weapon;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(weapon, writer);
		int armor = config.Armor;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(armor, writer);
		int jewelry = config.Jewelry;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt32(jewelry, writer);
		int artifact = config.Artifact;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteInt32(artifact, writer);
		// Unknown fields kept by Read are appended after the six known ones.
		ProtoWriter.AppendExtensionData(config, writer);
	}

	/// <summary>
	/// Reads HeroEquipConfig with the same pattern as the HeroConfig reader. It creates the
	/// instance on the first field or at the end, merges into a passed-in instance, and lets the
	/// last occurrence of a field win.
	/// </summary>
	private static tcgData.HeroEquipConfig Read(tcgData.HeroEquipConfig config, ProtoReader reader)
	{
		int num;
		// The loop ends when ReadFieldHeader returns 0 or less. Numbers from 1 to 6 are dispatched
		// by the chain below.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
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
									// Reached only for field numbers above 6. The object is
									// created before AppendExtensionData so the unrecognised field
									// is stored on it.
									if (config == null)
									{
										config = new tcgData.HeroEquipConfig();
										ProtoReader.NoteObject(config, reader);
									}
									reader.AppendExtensionData(config);
								}
								else
								{
									if (config == null)
									{
										config = new tcgData.HeroEquipConfig();
										ProtoReader.NoteObject(config, reader);
									}
									// Field 6 is Artifact and field 5 below is Jewelry, both plain
									// varint integers.
									config.Artifact = reader.ReadInt32();
								}
							}
							else
							{
								if (config == null)
								{
									config = new tcgData.HeroEquipConfig();
									ProtoReader.NoteObject(config, reader);
								}
								config.Jewelry = reader.ReadInt32();
							}
						}
						else
						{
							if (config == null)
							{
								config = new tcgData.HeroEquipConfig();
								ProtoReader.NoteObject(config, reader);
							}
							// Field 4 is Armor. The order of fields on the wire does not matter,
							// since each branch only assigns its own property.
							config.Armor = reader.ReadInt32();
						}
					}
					else
					{
						if (config == null)
						{
							config = new tcgData.HeroEquipConfig();
							ProtoReader.NoteObject(config, reader);
						}
						// Field 3 is Weapon, matching the tag 0x18 that Write emits.
						config.Weapon = reader.ReadInt32();
					}
				}
				else
				{
					if (config == null)
					{
						config = new tcgData.HeroEquipConfig();
						ProtoReader.NoteObject(config, reader);
					}
					tcgData.HeroEquipConfig heroEquipConfig = config;
					string text = reader.ReadString();
					// A null result leaves Hero_Name as it was on the object.
					if (text != null)
					{
						heroEquipConfig.Hero_Name = text;
					}
				}
			}
			else
			{
				if (config == null)
				{
					config = new tcgData.HeroEquipConfig();
					ProtoReader.NoteObject(config, reader);
				}
				// Field 1 is the ID, read as a varint.
				config.ID = reader.ReadInt32();
			}
		}
		// With empty input and no instance passed in, a new HeroEquipConfig is created here, so
		// the return value is never null.
		if (config == null)
		{
			config = new tcgData.HeroEquipConfig();
			ProtoReader.NoteObject(config, reader);
		}
		return config;
	}
}
