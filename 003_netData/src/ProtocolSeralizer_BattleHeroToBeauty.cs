/*
 * Turns battle, ranking and beauty records into protocol-buffer fields and back, using
 * protobuf-net's low-level ProtoReader and ProtoWriter calls instead of reflection. Each Read
 * overload loops over field headers and picks the member to fill from the field number through a
 * tree of comparisons. It creates the target object only when it first needs one and passes
 * unrecognised fields to the object's extension data. Each Write overload emits only non-default
 * members, then re-emits the stored extension data so unknown fields survive a read-then-write
 * round trip. Nested messages are handled by calling the matching Read or Write overload of this
 * partial class inside a sub-item.
 */
using System;
using System.Collections.Generic;
using netData;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtocolSeralizer : TypeModel
{
	/// <summary>
	/// Fills a BattleHeroData from the current message or sub-item. A non-null __instance is merged
	/// into and returned; a null one is replaced by a new object the first time a field or the end
	/// of input needs it.
	/// </summary>
	private static BattleHeroData Read(BattleHeroData __instance, ProtoReader source)
	{
		// ReadFieldHeader returns 0 when the current message or sub-item has no more fields, which
		// ends the loop.
		while (source.ReadFieldHeader() > 0)
		{
			int fieldNumber = source.FieldNumber;
			// The comparisons form a search tree over field numbers 1 to 39. For example, field 11
			// passes "<= 15", fails "<= 7", passes "<= 11", is not 8, 9 or 10, and lands on
			// moveSpeed. Any number not matched falls through to the extension-data step at the
			// bottom of the loop.
			if (fieldNumber <= 15)
			{
				if (fieldNumber <= 7)
				{
					if (fieldNumber <= 3)
					{
						if (fieldNumber != 1)
						{
							if (fieldNumber != 2)
							{
								if (fieldNumber == 3)
								{
									// Creating the object here, inside each branch, lets a
									// caller-supplied instance be reused. NoteObject registers the
									// new object with the reader straight after construction,
									// before any field is set on it.
									if (__instance == null)
									{
										__instance = new BattleHeroData();
										ProtoReader.NoteObject(__instance, source);
									}
									__instance.lv = source.ReadInt32();
									continue;
								}
							}
							else
							{
								if (__instance == null)
								{
									__instance = new BattleHeroData();
									ProtoReader.NoteObject(__instance, source);
								}
								__instance.tempID = source.ReadInt32();
								continue;
							}
						}
						else
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							// Field 1 is the only field in this message read as a 64-bit integer;
							// the other scalar fields use ReadInt32 or ReadSingle.
							__instance.id = source.ReadInt64();
							continue;
						}
					}
					else if (fieldNumber != 4)
					{
						if (fieldNumber != 5)
						{
							if (fieldNumber == 6)
							{
								if (__instance == null)
								{
									__instance = new BattleHeroData();
									ProtoReader.NoteObject(__instance, source);
								}
								__instance.maxHp = source.ReadInt32();
								continue;
							}
							if (fieldNumber == 7)
							{
								if (__instance == null)
								{
									__instance = new BattleHeroData();
									ProtoReader.NoteObject(__instance, source);
								}
								__instance.phyAttack = source.ReadInt32();
								continue;
							}
						}
						else
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							__instance.heroType = source.ReadInt32();
							continue;
						}
					}
					else
					{
						if (__instance == null)
						{
							__instance = new BattleHeroData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.star = source.ReadInt32();
						continue;
					}
				}
				else if (fieldNumber <= 11)
				{
					if (fieldNumber != 8)
					{
						if (fieldNumber == 9)
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							__instance.magicAttack = source.ReadInt32();
							continue;
						}
						if (fieldNumber == 10)
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							__instance.magicDef = source.ReadInt32();
							continue;
						}
						if (fieldNumber == 11)
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							// Fields 11 to 15 are read with ReadSingle into float members; the
							// other numeric fields here are integers.
							__instance.moveSpeed = source.ReadSingle();
							continue;
						}
					}
					else
					{
						if (__instance == null)
						{
							__instance = new BattleHeroData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.phyDef = source.ReadInt32();
						continue;
					}
				}
				else
				{
					if (fieldNumber == 12)
					{
						if (__instance == null)
						{
							__instance = new BattleHeroData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.attSpeed = source.ReadSingle();
						continue;
					}
					if (fieldNumber == 13)
					{
						if (__instance == null)
						{
							__instance = new BattleHeroData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.attAffect = source.ReadSingle();
						continue;
					}
					if (fieldNumber == 14)
					{
						if (__instance == null)
						{
							__instance = new BattleHeroData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.attRange = source.ReadSingle();
						continue;
					}
					if (fieldNumber == 15)
					{
						if (__instance == null)
						{
							__instance = new BattleHeroData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.bulletSpeed = source.ReadSingle();
						continue;
					}
				}
			}
			else if (fieldNumber <= 25)
			{
				if (fieldNumber <= 18)
				{
					if (fieldNumber != 16)
					{
						if (fieldNumber != 17)
						{
							if (fieldNumber == 18)
							{
								if (__instance == null)
								{
									__instance = new BattleHeroData();
									ProtoReader.NoteObject(__instance, source);
								}
								__instance.crit = source.ReadInt32();
								continue;
							}
						}
						else
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							__instance.dodge = source.ReadInt32();
							continue;
						}
					}
					else
					{
						if (__instance == null)
						{
							__instance = new BattleHeroData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.hit = source.ReadInt32();
						continue;
					}
				}
				else if (fieldNumber != 19)
				{
					if (fieldNumber != 20)
					{
						if (fieldNumber == 21)
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							// The current dir value is handed to the nested Read, so an existing
							// MapPointData is updated in place rather than replaced. The
							// StartSubItem and EndSubItem pair limits that Read to the bytes of
							// this one sub-message.
							MapPointData currentDir = __instance.dir;
							SubItemToken dirToken = ProtoReader.StartSubItem(source);
							MapPointData readDir = Read(currentDir, source);
							ProtoReader.EndSubItem(dirToken, source);
							// The member is reassigned only when the nested Read hands back an
							// object, so an existing value is kept otherwise.
							if (readDir != null)
							{
								__instance.dir = readDir;
								continue;
							}
							continue;
						}
						if (fieldNumber == 22)
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							// Each repeated HeroSkillData entry is a separate length-delimited
							// field 22 record, and every entry is decoded into a fresh object
							// because default(HeroSkillData) is passed.
							List<HeroSkillData> skills = __instance.skillList;
							if (skills == null)
							{
								skills = new List<HeroSkillData>();
							}
							// TryReadFieldHeader consumes the next header only if it carries this
							// same field number, so the do-while reads a whole consecutive run of
							// entries in one pass. If the run is interrupted by another field,
							// later entries come back through the outer loop and this branch
							// again.
							int skillField = source.FieldNumber;
							do
							{
								SubItemToken skillToken = ProtoReader.StartSubItem(source);
								HeroSkillData skill = Read(default(HeroSkillData), source);
								ProtoReader.EndSubItem(skillToken, source);
								skills.Add(skill);
							}
							while (source.TryReadFieldHeader(skillField));
							continue;
						}
						if (fieldNumber == 23)
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							// Field 23 follows the same repeated-entry pattern as field 22.
							List<HeroSkillData> passives = __instance.passiveList;
							if (passives == null)
							{
								passives = new List<HeroSkillData>();
							}
							int passiveField = source.FieldNumber;
							do
							{
								SubItemToken passiveToken = ProtoReader.StartSubItem(source);
								HeroSkillData passive = Read(default(HeroSkillData), source);
								ProtoReader.EndSubItem(passiveToken, source);
								passives.Add(passive);
							}
							while (source.TryReadFieldHeader(passiveField));
							continue;
						}
						if (fieldNumber == 24)
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							// Field 24 follows the same repeated-entry pattern as field 22.
							List<HeroSkillData> attacks = __instance.attackList;
							if (attacks == null)
							{
								attacks = new List<HeroSkillData>();
							}
							int attackField = source.FieldNumber;
							do
							{
								SubItemToken attackToken = ProtoReader.StartSubItem(source);
								HeroSkillData attack = Read(default(HeroSkillData), source);
								ProtoReader.EndSubItem(attackToken, source);
								attacks.Add(attack);
							}
							while (source.TryReadFieldHeader(attackField));
							continue;
						}
						if (fieldNumber == 25)
						{
							if (__instance == null)
							{
								__instance = new BattleHeroData();
								ProtoReader.NoteObject(__instance, source);
							}
							__instance.mili = source.ReadInt32();
							continue;
						}
					}
					else
					{
						if (__instance == null)
						{
							__instance = new BattleHeroData();
							ProtoReader.NoteObject(__instance, source);
						}
						// Field 20 merges into the existing pos object in the same way as field 21
						// does for dir.
						MapPointData currentPos = __instance.pos;
						SubItemToken posToken = ProtoReader.StartSubItem(source);
						MapPointData readPos = Read(currentPos, source);
						ProtoReader.EndSubItem(posToken, source);
						if (readPos != null)
						{
							__instance.pos = readPos;
							continue;
						}
						continue;
					}
				}
				else
				{
					if (__instance == null)
					{
						__instance = new BattleHeroData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.tough = source.ReadInt32();
					continue;
				}
			}
			else if (fieldNumber <= 28)
			{
				if (fieldNumber == 26)
				{
					if (__instance == null)
					{
						__instance = new BattleHeroData();
						ProtoReader.NoteObject(__instance, source);
					}
					// The name member is assigned only when ReadString returns a non-null value.
					string text = source.ReadString();
					if (text != null)
					{
						__instance.name = text;
						continue;
					}
					continue;
				}
				else if (fieldNumber == 27)
				{
					if (__instance == null)
					{
						__instance = new BattleHeroData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.spawnTime = source.ReadInt32();
					continue;
				}
				else if (fieldNumber == 28)
				{
					if (__instance == null)
					{
						__instance = new BattleHeroData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.own = source.ReadInt32();
					continue;
				}
			}
			else if (fieldNumber <= 31)
			{
				if (fieldNumber == 29)
				{
					if (__instance == null)
					{
						__instance = new BattleHeroData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.resurrectTime = source.ReadInt32();
					continue;
				}
				else if (fieldNumber == 30)
				{
					if (__instance == null)
					{
						__instance = new BattleHeroData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.sp = source.ReadInt32();
					continue;
				}
				else if (fieldNumber == 31)
				{
					if (__instance == null)
					{
						__instance = new BattleHeroData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.hp = source.ReadInt32();
					continue;
				}
			}
			else if (fieldNumber == 32)
			{
				if (__instance == null)
				{
					__instance = new BattleHeroData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.cid = source.ReadInt32();
				continue;
			}
			else if (fieldNumber == 33)
			{
				if (__instance == null)
				{
					__instance = new BattleHeroData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.netWorkType = source.ReadInt32();
				continue;
			}
			else if (fieldNumber == 34)
			{
				if (__instance == null)
				{
					__instance = new BattleHeroData();
					ProtoReader.NoteObject(__instance, source);
				}
				// Field 34 follows the same repeated-entry pattern as field 22, but for the halo
				// entries.
				List<HeroSkillData> halos = __instance.haloList;
				if (halos == null)
				{
					halos = new List<HeroSkillData>();
				}
				int haloField = source.FieldNumber;
				do
				{
					SubItemToken haloToken = ProtoReader.StartSubItem(source);
					HeroSkillData halo = Read(default(HeroSkillData), source);
					ProtoReader.EndSubItem(haloToken, source);
					halos.Add(halo);
				}
				while (source.TryReadFieldHeader(haloField));
				continue;
			}
			else if (fieldNumber == 35)
			{
				if (__instance == null)
				{
					__instance = new BattleHeroData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.hurt = source.ReadInt32();
				continue;
			}
			else if (fieldNumber == 36)
			{
				if (__instance == null)
				{
					__instance = new BattleHeroData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.hurtPer = source.ReadInt32();
				continue;
			}
			else if (fieldNumber == 37)
			{
				if (__instance == null)
				{
					__instance = new BattleHeroData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.reduceHurt = source.ReadInt32();
				continue;
			}
			else if (fieldNumber == 38)
			{
				if (__instance == null)
				{
					__instance = new BattleHeroData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.reduceHurtPer = source.ReadInt32();
				continue;
			}
			else if (fieldNumber == 39)
			{
				if (__instance == null)
				{
					__instance = new BattleHeroData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.awoke = source.ReadInt32();
				continue;
			}
			// Reached only for field numbers outside 1 to 39. The raw field is kept as extension
			// data on the instance instead of being thrown away, so it can be written out again
			// later.
			if (__instance == null)
			{
				__instance = new BattleHeroData();
				ProtoReader.NoteObject(__instance, source);
			}
			source.AppendExtensionData(__instance);
		}
		// When the input holds no fields and no instance was passed in, a new object with
		// constructor defaults is still returned, so callers never get null from this method.
		if (__instance == null)
		{
			__instance = new BattleHeroData();
			ProtoReader.NoteObject(__instance, source);
		}
		return __instance;
	}
	
	/// <summary>
	/// Writes a BattleResultData as fields 1 to 9, followed by any extension data kept from an
	/// earlier read. data must be non-null, because GetType is called on it first.
	/// </summary>
	private static void Write(BattleResultData data, ProtoWriter dest)
	{
		// Only the exact type is accepted. A derived runtime type is rejected by
		// ThrowUnexpectedSubtype, because this writer knows only the base type's fields.
		if (data.GetType() != typeof(BattleResultData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleResultData), data.GetType());
		}
		// Members equal to their default are not written at all. A star of 0 produces no bytes,
		// and a reader that sees no field 1 leaves star untouched.
		int star = data.star;
		if (star != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(star, dest);
		}
		int pveId = data.pveId;
		if (pveId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(pveId, dest);
		}
		int money = data.money;
		if (money != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(money, dest);
		}
		// Each list entry becomes its own field 4 record. Two awards give two "field 4,
		// length-delimited" entries in list order, and a null or empty list writes nothing.
		// Entries must be non-null because the nested Write calls GetType on them.
		List<AwardData> awardList = data.awardList;
		if (awardList != null)
		{
			int i = 0;
			int count = awardList.Count;
			while (i < count)
			{
				AwardData item = awardList[i];
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				// StartSubItem and EndSubItem wrap the nested Write so the award's bytes get a
				// length prefix, which lets the reader find where the sub-message ends.
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				ProtoWriter.EndSubItem(token, dest);
				i++;
			}
		}
		AwardData award = data.award;
		if (award != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			SubItemToken awardToken = ProtoWriter.StartSubItem(award, dest);
			Write(award, dest);
			ProtoWriter.EndSubItem(awardToken, dest);
		}
		int taskState = data.taskState;
		// Here the default that is skipped is -1, not 0. A taskState of 0 is written as field 6
		// with value 0, and only -1 is left off the wire.
		if (taskState != -1)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(taskState, dest);
		}
		int battleType = data.battleType;
		if (battleType != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(battleType, dest);
		}
		int exp = data.exp;
		if (exp != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(exp, dest);
		}
		int pvpRankChange = data.pvpRankChange;
		if (pvpRankChange != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(pvpRankChange, dest);
		}
		// Re-emits the fields that Read kept through AppendExtensionData, so unknown fields are
		// passed on unchanged.
		ProtoWriter.AppendExtensionData(data, dest);
	}
	
	/// <summary>
	/// Fills a BattleResultData, merging into __instance when it is given. It follows the same
	/// loop, lazy creation and extension-data rules as the BattleHeroData reader.
	/// </summary>
	private static BattleResultData Read(BattleResultData __instance, ProtoReader source)
	{
		while (source.ReadFieldHeader() > 0)
		{
			int fieldNumber = source.FieldNumber;
			// For example, field 6 fails "<= 4", is not 5, then matches the 6 test and sets
			// taskState. Field 5 takes the last else branch and merges into award.
			if (fieldNumber <= 4)
			{
				if (fieldNumber != 1)
				{
					if (fieldNumber != 2)
					{
						if (fieldNumber != 3)
						{
							if (fieldNumber == 4)
							{
								if (__instance == null)
								{
									__instance = new BattleResultData();
									ProtoReader.NoteObject(__instance, source);
								}
								List<AwardData> list = __instance.awardList;
								if (list == null)
								{
									list = new List<AwardData>();
								}
								// Award entries are read as one consecutive run of field 4
								// records, each decoded into a new AwardData.
								int awardField = source.FieldNumber;
								do
								{
									SubItemToken token = ProtoReader.StartSubItem(source);
									AwardData item = Read(default(AwardData), source);
									ProtoReader.EndSubItem(token, source);
									list.Add(item);
								}
								while (source.TryReadFieldHeader(awardField));
								continue;
							}
						}
						else
						{
							if (__instance == null)
							{
								__instance = new BattleResultData();
								ProtoReader.NoteObject(__instance, source);
							}
							__instance.money = source.ReadInt32();
							continue;
						}
					}
					else
					{
						if (__instance == null)
						{
							__instance = new BattleResultData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.pveId = source.ReadInt32();
						continue;
					}
				}
				else
				{
					if (__instance == null)
					{
						__instance = new BattleResultData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.star = source.ReadInt32();
					continue;
				}
			}
			else if (fieldNumber != 5)
			{
				if (fieldNumber != 6)
				{
					if (fieldNumber != 7)
					{
						if (fieldNumber != 8)
						{
							if (fieldNumber == 9)
							{
								if (__instance == null)
								{
									__instance = new BattleResultData();
									ProtoReader.NoteObject(__instance, source);
								}
								__instance.pvpRankChange = source.ReadInt32();
								continue;
							}
						}
						else
						{
							if (__instance == null)
							{
								__instance = new BattleResultData();
								ProtoReader.NoteObject(__instance, source);
							}
							__instance.exp = source.ReadInt32();
							continue;
						}
					}
					else
					{
						if (__instance == null)
						{
							__instance = new BattleResultData();
							ProtoReader.NoteObject(__instance, source);
						}
						__instance.battleType = source.ReadInt32();
						continue;
					}
				}
				else
				{
					if (__instance == null)
					{
						__instance = new BattleResultData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.taskState = source.ReadInt32();
					continue;
				}
			}
			else
			{
				if (__instance == null)
				{
					__instance = new BattleResultData();
					ProtoReader.NoteObject(__instance, source);
				}
				// The existing award is passed in so the nested Read can update it, and it is
				// replaced only when a non-null result comes back.
				AwardData currentAward = __instance.award;
				SubItemToken awardToken = ProtoReader.StartSubItem(source);
				AwardData readAward = Read(currentAward, source);
				ProtoReader.EndSubItem(awardToken, source);
				if (readAward != null)
				{
					__instance.award = readAward;
				}
				continue;
			}
			// Reached for field numbers above 9 and for any number below 1 that falls through the
			// tree; those fields are stored as extension data.
			if (__instance == null)
			{
				__instance = new BattleResultData();
				ProtoReader.NoteObject(__instance, source);
			}
			source.AppendExtensionData(__instance);
		}
		if (__instance == null)
		{
			__instance = new BattleResultData();
			ProtoReader.NoteObject(__instance, source);
		}
		return __instance;
	}
	
	/// <summary>
	/// Writes a BBRankData as fields 1 to 4 and then its extension data. It rejects derived runtime
	/// types, and a null argument fails at GetType.
	/// </summary>
	private static void Write(BBRankData data, ProtoWriter dest)
	{
		if (data.GetType() != typeof(BBRankData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BBRankData), data.GetType());
		}
		int cid = data.cid;
		if (cid != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(cid, dest);
		}
		int rank = data.rank;
		if (rank != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(rank, dest);
		}
		string name = data.name;
		// Both null and empty names are left off the wire, so a reader sees no field 3 for either
		// case.
		if (name != null && name != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
		// hurt is the 64-bit member of this type and is written with WriteInt64, so values outside
		// the int range are sent without truncation.
		long hurt = data.hurt;
		if (hurt != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(hurt, dest);
		}
		ProtoWriter.AppendExtensionData(data, dest);
	}
	
	/// <summary>
	/// Reads fields 1 to 4 into a BBRankData, creating the object lazily. Any other field number is
	/// appended to extension data.
	/// </summary>
	private static BBRankData Read(BBRankData __instance, ProtoReader source)
	{
		while (source.ReadFieldHeader() > 0)
		{
			int fieldNumber = source.FieldNumber;
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber == 4)
						{
							if (__instance == null)
							{
								__instance = new BBRankData();
								ProtoReader.NoteObject(__instance, source);
							}
							__instance.hurt = source.ReadInt64();
							continue;
						}
					}
					else
					{
						if (__instance == null)
						{
							__instance = new BBRankData();
							ProtoReader.NoteObject(__instance, source);
						}
						// A non-null string replaces name; otherwise the current name stays as it
						// is.
						string text = source.ReadString();
						if (text != null)
						{
							__instance.name = text;
							continue;
						}
						continue;
					}
				}
				else
				{
					if (__instance == null)
					{
						__instance = new BBRankData();
						ProtoReader.NoteObject(__instance, source);
					}
					__instance.rank = source.ReadInt32();
					continue;
				}
			}
			else
			{
				if (__instance == null)
				{
					__instance = new BBRankData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.cid = source.ReadInt32();
				continue;
			}
			if (__instance == null)
			{
				__instance = new BBRankData();
				ProtoReader.NoteObject(__instance, source);
			}
			source.AppendExtensionData(__instance);
		}
		if (__instance == null)
		{
			__instance = new BBRankData();
			ProtoReader.NoteObject(__instance, source);
		}
		return __instance;
	}
	
	/// <summary>
	/// Writes the group number as field 1, then each BBRankData in list as a length-delimited field
	/// 2 record, then extension data.
	/// </summary>
	private static void Write(BBRankGroupData data, ProtoWriter dest)
	{
		if (data.GetType() != typeof(BBRankGroupData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BBRankGroupData), data.GetType());
		}
		int group = data.group;
		if (group != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(group, dest);
		}
		// Entries are written in list order, and a null list writes nothing. Each entry is passed
		// to the BBRankData writer, which needs a non-null object.
		List<BBRankData> list = data.list;
		if (list != null)
		{
			int i = 0;
			int count = list.Count;
			while (i < count)
			{
				BBRankData item = list[i];
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				ProtoWriter.EndSubItem(token, dest);
				i++;
			}
		}
		ProtoWriter.AppendExtensionData(data, dest);
	}
	
	/// <summary>
	/// Reads a BBRankGroupData. Its branches end without continue, so control simply reaches the
	/// end of the loop body, which has the same effect as in the other readers.
	/// </summary>
	private static BBRankGroupData Read(BBRankGroupData __instance, ProtoReader source)
	{
		while (source.ReadFieldHeader() > 0)
		{
			int fieldNumber = source.FieldNumber;
			if (fieldNumber != 1)
			{
				// Any field other than 1 or 2 is kept as extension data on the instance.
				if (fieldNumber != 2)
				{
					if (__instance == null)
					{
						__instance = new BBRankGroupData();
						ProtoReader.NoteObject(__instance, source);
					}
					source.AppendExtensionData(__instance);
				}
				else
				{
					if (__instance == null)
					{
						__instance = new BBRankGroupData();
						ProtoReader.NoteObject(__instance, source);
					}
					List<BBRankData> list = __instance.list;
					if (list == null)
					{
						list = new List<BBRankData>();
					}
					// Consecutive field 2 records are consumed together, and each one is decoded
					// into a new BBRankData with its own sub-item bounds.
					int rankField = source.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						BBRankData item = Read(default(BBRankData), source);
						ProtoReader.EndSubItem(token, source);
						list.Add(item);
					}
					while (source.TryReadFieldHeader(rankField));
				}
			}
			else
			{
				if (__instance == null)
				{
					__instance = new BBRankGroupData();
					ProtoReader.NoteObject(__instance, source);
				}
				__instance.group = source.ReadInt32();
			}
		}
		// An empty group message still yields a new, non-null object.
		if (__instance == null)
		{
			__instance = new BBRankGroupData();
			ProtoReader.NoteObject(__instance, source);
		}
		return __instance;
	}
	
	/// <summary>
	/// Writes a BeautyData as fields 1 to 6, all 32-bit varints, skipping any member that is 0. A
	/// derived runtime type is rejected, and null input fails at GetType.
	/// </summary>
	private static void Write(BeautyData data, ProtoWriter dest)
	{
		if (data.GetType() != typeof(BeautyData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BeautyData), data.GetType());
		}
		int id = data.id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		int lv = data.lv;
		if (lv != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(lv, dest);
		}
		int exp = data.exp;
		if (exp != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(exp, dest);
		}
		int advanced = data.advanced;
		if (advanced != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(advanced, dest);
		}
		int fightValue = data.fightValue;
		if (fightValue != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(fightValue, dest);
		}
		int maxLv = data.maxLv;
		if (maxLv != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(maxLv, dest);
		}
		// Extension data goes last, after the known fields, so any unknown fields kept from an
		// earlier read are written after fields 1 to 6.
		ProtoWriter.AppendExtensionData(data, dest);
	}
}
