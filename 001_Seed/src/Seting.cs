/*
 * Settings panel reached through Instance. Each setter swaps a toggle sprite between btn_on and
 * btn_off for background music, game sound or the player option, without storing the state itself.
 */
using UnityEngine;

public class Seting : MonoBehaviour
{
		public static Seting Instance = null;

		public UISprite bgMusic;

		public UISprite gameMusic;

		public UISprite player;

		public UILabel changeaccount;

		public GameObject GoogleActivity;

		public GameObject ChangeAccount;

		private void Awake()
		{
				Seting.Instance = this;
		}

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void SetBgMusic(bool isOpen)
		{
				if (isOpen) {
						bgMusic.spriteName = "btn_on";
				} else {
						bgMusic.spriteName = "btn_off";
				}
		}

		public void SetGameMusic(bool isOpen)
		{
				if (isOpen) {
						gameMusic.spriteName = "btn_on";
				} else {
						gameMusic.spriteName = "btn_off";
				}
		}

		public void SetPlayer(bool isOpen)
		{
				if (isOpen) {
						player.spriteName = "btn_on";
				} else {
						player.spriteName = "btn_off";
				}
		}
}
