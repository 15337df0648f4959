// Stand-in for the game server: one role's own state in memory, the one place the answers read it from and
// the requests change it (level, exp, coin, diamonds, stamina, soul points, spirit, potions, the bag and the equipment worn). The
// changes reach the client as the server's pushes do: profile.Sync for a value, pkg.SyncItemChange for an item.
using System.Collections.Generic;
using Seed;

class Role
{
	public role.RoleListResponse.RoleInfo info;
	public int exp;
	public long coin = 1000;
	public long diamondsRed;
	public long diamondsBlue = 1500;
	public int stamina = 60;
	// the soul points weapons take
	public long denounce = 30;
	// the spirit (resource 20) the lotteries' exchange shop takes
	public long spirit = 300;
	// when the role's two potions are full again (one comes back each potion_cooldown)
	public System.DateTime potionsFull;
	// the spirits gained (s_jingling_info), the one following the role and the skill chosen for them (SpiritReplies)
	public readonly HashSet<int> sprites = new HashSet<int>();
	public int sprite, spriteSkill;
	// item id -> count
	public readonly Dictionary<int, int> bag = new Dictionary<int, int>();

	public long Id { get { return info.role_id; } }

	// A new role: level 1, the starter gear of its career (s_equip_xinshou_info) worn, and items in the bag.
	public Role(long id, string name, int career)
	{
		info = new role.RoleListResponse.RoleInfo { role_id = id, name = name, career = career, level = 1, equipment = new lib.EquipmentSummary() };
		foreach (Dictionary<string, object> gear in Tables.Rows("SELECT * FROM s_equip_xinshou_info WHERE profession = @p", career))
		{
			info.equipment.head = Tables.Int(gear["head"]);
			info.equipment.chest = Tables.Int(gear["chest"]);
			info.equipment.ring = Tables.Int(gear["ring"]);
			info.equipment.shoes = Tables.Int(gear["shoes"]);
			info.equipment.weapon = Tables.Int(gear["weapon"]);
			info.equipment.necklace = Tables.Int(gear["necklace"]);
		}
		bag[4001] = 2;
		bag[4002] = 1;
		bag[4101] = 2;
		// A gift box, ore to sell, sword pieces to compose, a great sword above level 1, too few ring pieces, a ring to wear,
		// red gems, rune chips, pet stones, feathers, pet souls, a box of pet collars.
		bag[16001] = 2;
		bag[16002] = 5;
		bag[16004] = 4;
		bag[16005] = 1;
		bag[16006] = 2;
		bag[16007] = 1;
		bag[16011] = 7;
		bag[16021] = 3;
		bag[16031] = 3;
		bag[16041] = 3;
		bag[16051] = 3;
		bag[16052] = 1;
		bag[16053] = 3;
		bag[16063] = 1;
	}

	public IEnumerable<int> Worn
	{
		get
		{
			lib.EquipmentSummary e = info.equipment;
			foreach (int id in new int[] { e.weapon, e.ring, e.head, e.chest, e.shoes, e.necklace })
				if (id != 0)
					yield return id;
		}
	}

	// Coin goes up or down by change and the client is told; false, and nothing changes, when there is too little.
	public bool AddCoin(GameSession session, long change, int from = 0)
	{
		if (coin + change < 0)
			return false;
		coin += change;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Gold, value = coin, change = (int)change, from = from });
		return true;
	}

	public bool AddDiamonds(GameSession session, long change, int from = 0)
	{
		if (diamondsBlue + change < 0)
			return false;
		diamondsBlue += change;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.BlueDiamond, value = diamondsBlue, change = (int)change, from = from });
		return true;
	}

	public bool AddSpirit(GameSession session, long change)
	{
		if (spirit + change < 0)
			return false;
		spirit += change;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Resource, resource_id = 20, value = spirit, change = (int)change });
		return true;
	}

	// Exp goes up and the client is told; while it fills the level's s_exp_info row (and the next level has one) the
	// role goes up a level, told too.
	public void AddExp(GameSession session, int change, int from = 0)
	{
		exp += change;
		session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Exp, value = exp, change = change, from = from });
		List<Dictionary<string, object>> row;
		while ((row = Tables.Rows("SELECT exp FROM s_exp_info WHERE id = @p", info.level)).Count > 0 && exp >= Tables.Int(row[0]["exp"])
			&& Tables.Rows("SELECT id FROM s_exp_info WHERE id = @p", info.level + 1).Count > 0)
		{
			exp -= Tables.Int(row[0]["exp"]);
			info.level++;
			session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Exp, value = exp, from = from });
			session.Send(Packages.Profile, Messages.ProfileSync, new profile.Sync { type = profile.Sync.SyncType.Level, value = info.level, change = 1, from = from });
			TaskReplies.Leveled(session);
		}
	}

	public int Count(int itemId)
	{
		int count;
		return bag.TryGetValue(itemId, out count) ? count : 0;
	}

	// Adds (or with a negative number takes) items and tells the client; false, and nothing changes, when too few are held.
	public bool AddItem(GameSession session, int itemId, int number, int from = 0)
	{
		int count = Count(itemId) + number;
		if (count < 0)
			return false;
		if (count == 0)
			bag.Remove(itemId);
		else
			bag[itemId] = count;
		session.Send(Packages.Pkg, Messages.PkgSyncItemChange, new pkg.SyncItemChange { item_id = itemId, number = number, from = from });
		return true;
	}
}
