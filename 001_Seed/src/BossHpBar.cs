/*
 * Holds references to three labels and four coloured bar sprites, with no behaviour of its own.
 */
using UnityEngine;

public class BossHpBar : MonoBehaviour
{
	public UILabel bossname;

	public UILabel lvl;

	public UILabel count;

	public UISprite greenbar;

	public UISprite orangebar;

	public UISprite redbar;

	public UISprite yellowbar;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
