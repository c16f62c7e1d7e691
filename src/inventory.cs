/*
 * Drives one upgrade row for a weapon stat whose level is stored in PlayerPrefs under
 * "weapon_<number>_<inventory_name>". fill_bar turns that level into a bar fill and the next
 * price, and upgrade_pressed spends "total_coins" to raise the level by one.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventory : MonoBehaviour 
{

	public GameObject[] buttons;
	public string inventory_name;

	public Text upgrade_price_text;
	public GameObject not_enough_coinobj;

	public int weapon_number=1;

	string weapon_name;

	public Image bar_image;

	public int initial_value=1,final_value=3;

	int next_invent_no;

	int current_item;

	public int[] upgrade_prices;

	weapons_upgrade sel_obj;
	int current_button = 0;

	void Awake()
	{		
		weapon_name = "weapon_" + weapon_number.ToString() + "_" + inventory_name;
	}


	void OnEnable()
	{
		sel_obj = GameObject.Find("Weapon_Upgrade_panel").GetComponent<weapons_upgrade>();
		
		fill_bar ();
		activate_blips ();
	}


	public void fill_bar()
	{
		int level = PlayerPrefs.GetInt (weapon_name);
		
		// Each level is a fifth of the bar, so level 5 fills it, and a missing key reads as 0, an
		// empty bar.
		bar_image.fillAmount = level * 0.2f;
		
		
		if (level < final_value) 
		{
			level++;
			// Shows the next level's price, e.g. level 2 shows upgrade_prices[3], so the array
			// needs more than final_value entries.
			upgrade_price_text.text = upgrade_prices [level].ToString ();
		}
		else
		{
			upgrade_price_text.text = "UPGRADED";
			buttons[current_button].GetComponent<Button>().enabled=false;
		}
		
		
		next_invent_no = level;		
	}
	

	
	public void activate_blips()
	{	
			
	}
	
	
	public void upgrade_pressed()
	{
		int total_coins = PlayerPrefs.GetInt ("total_coins", 0);
		// The price is parsed from the label before fill_bar rewrites it for the following level.
		int upgrade_price = int.Parse (upgrade_price_text.text);

		if (total_coins >= upgrade_price) 
		{
			PlayerPrefs.SetInt(weapon_name, next_invent_no);
			activate_blips();
			
			fill_bar();

			total_coins = total_coins - upgrade_price;
			PlayerPrefs.SetInt("total_coins", total_coins);	
			
			sel_obj.show_total_coins();
		}
		else
		if(not_enough_coinobj!=null)
		not_enough_coinobj.SetActive(true);
	}
	
	
	public void open(int i)
	{
		foreach(GameObject g in buttons)
			{
				g.SetActive(false);
			}
		buttons [i].SetActive(true);
		current_button = i;
		fill_bar();
	}
}
