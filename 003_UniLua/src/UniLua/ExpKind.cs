namespace UniLua
{
	/// <summary>
	/// The comment on each kind says which expression field holds its data, so code reading a field
	/// must check the kind first.
	/// </summary>
	public enum ExpKind
	{
		VVOID,		/* no value */
		VNIL,
		VTRUE,
		VFALSE,
		VK,		/* info = index of constant in `k' */
		VKNUM,		/* nval = numerical value */
		VNONRELOC,	/* info = result register */
		VLOCAL,		/* info = local register */
		VUPVAL,     /* info = index of upvalue in 'upvalues' */
		VINDEXED,	/* t = table register/upvalue; idx = index R/K */
		VJMP,		/* info = instruction pc */
		/// <summary>
		/// VRELOCABLE's instruction still has a free destination register. VNONRELOC's result is
		/// already fixed in a register.
		/// </summary>
		VRELOCABLE,	/* info = instruction pc */
		VCALL,		/* info = instruction pc */
		VVARARG		/* info = instruction pc */
	}
}
