/*
 * Shows a loading screen: Start begins loading the next scene in the background, then picks one
 * random weapon and shows its name, description and picture while the load runs. The "WhatToLoad"
 * string chooses the target: "Menu" leads to build index 1, and any other value leads to index 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingData : MonoBehaviour
{
    /// <summary>
    /// Read in parallel with names and details, so the sprite at index i must show the weapon named
    /// at index i. Its length sets the range of the random pick, so it must not have more than the
    /// twenty entries in names and details.
    /// </summary>
    public Sprite[] gunsImages;
    /// <summary>
    /// The order of these entries is shared with details and gunsImages, so adding, removing or
    /// moving one needs the same change in both.
    /// </summary>
    string[] names = 
    {
        "Beretta M9",
        "Glock 17",
        "M16A4",
        "AK-47",
        "RPG-7",
        "SVD Dragunov",
        "Sniper Rifle",
        "AW50 Sniper Rifle",
        "FAMAS",
        "MK 2 Grenade",
        "FN P90",
        "Desert Eagle",
        "Walther WA 2000",
        "Bushmaster ACR",
        "MP5",
        "H&K G36",
        "MP7",
        "MAC-10",
        "Steyr AUG",
        "M4 Carbine"
    };
    /// <summary>
    /// Each description sits at the same index as its name; index 9, for example, pairs "MK 2
    /// Grenade" with the grenade text. The strings go straight into detailsText as plain text.
    /// </summary>
    string[] details =
    {
        "The M9 is a military specification of the Beretta 92F. The pistol fires 9x19mm rounds. The M9 replaced the M1911 pistol as the U.S. military's pistol of choice in 1985.",
        
        "The Glock 17 is a high capacity 9mm Luger handgun that operates on a blowback action.  It was designed by Gaston Glock.  The Glock line of pistols are some of the simplest weapons as far as disassembly and repair with very few total parts.  The Glock 17 can use either a 10, 17, or 33 round magazine, though the 17 round magazine is standard.  Light weight and accurate, this is a very reliable and easy to use weapon.",

        "The M16 is prized for it's lightweight parts, it's reliability in the field, it's ability to be easily and quickly maintained in the field with minimal use of tools , and it's accuracy. It also shares common parts with a large number of rifles, making it easy to replace parts. It also uses standard NATO 5.56x45mm rounds, making sharing ammunition with other forces easy.",

        "A Russian assault rifle with incredible reliability and ruggedness. It is also incredibly cheap. Virtually everyone can afford such a weapon.",

        "The RPG-7 , or rocket propelled grenade launcher system that was designed in the Soviet Union in 1961. It is basically a long tube that fires a shaped charge warhead to punch through armor. A shaped charge is an explosive that is shaped in a way ( usually a cone ) that the resulting explosion will create a molten hot dart that will punch through thick metal. This system combined with the assistance of  a rocket motor makes the RPG-7 one of the biggest threats to a tank on the battlefield.",

        "The SVD (Snayperskaya Vintovka Dragunova, Dragunov Sniper Rifle) is a sniper/designated marksman's rifle designed in the former Soviet Union by Evgeny Dragunov. It fires 7.62x54mm rimmed cartridges, and commonly features a PSO-1 scope, advanced at the time the weapon was designed.",

        "The sniper rifle is a gun that is used to hit targets accurately from long distances and is often most damaging when shot at the head. It can often kill in one shot, but has a slow reload time to make up for its power. Sniper rifles come in numerous variations, such as bolt-action and semi-automatic. The defining feature of a sniper rifle is its telescopic lens which allows for high levels of zoom and accuracy.",

        "AW50 Sniper Rifle is the .50 caliber variant of Accuracy International's Arctic Warfare line of sniper rifles, which includes the infamous Arctic Warfare Police, or AWP. It is a bolt-action sniper rifle chambered in .50 BMG for anti-material and long range anti-personnel purposes. It is less common than the 7.62x51mm NATO and .338 Lapua Magnum chambered versions of the Arctic Warfare line and is therefore seen in less games.",

        "The FAMAS (short for \"Fusil d'Assaut de la Manufacture d'Armes de Saint-Étienne\", French for \"assault rifle of the Saint-Étienne weapon factory\") traces back to a project in 1967. It was met with production problems, but in 1978 it became the standard French rifle. It is a bullpup assault rifle like the Steyr AUG, meaning the ammunition is loaded behind the trigger for easier management. It can be used as a semi-automatic, automatic or three burst weapon.",

        "A fragmentation hand grenade used by the US during World War II and in later conflicts including the Vietnam War.\n",

        "The P90 is an automatic \"personal defense weapon\" (the first weapon of the type ever produced) that fires the 5.7x28mm FN armor-piercing round. Built for use by support personnel and vehicle operators, the P90 and its variants have become a staple of counter-terrorist and high-level police units for its size and firepower. It is fully ambidextrous and can be disassembled without tools for ease of maintenance.",

        "The Desert Eagle is a large-caliber handgun, commonly chambered for .357 Magnum, .44 Magnum, or .50 Action Express. The American company Magnum Research designed and patented the Desert Eagle with assistance by Israeli Military Industries (now known as Israeli Weapon Industries) during the late 70s and early 80s.",

        "The Walther WA2000 sniper rifle was developed by the prestigious Walther weapon company, and was first produced in the 1970s, but was introduced only in 1982. The weapon was adopted by small numbers of police units, which was considered a disappointment, as the Walther's design was intended to make it the ideal weapon for police units requiring mobility.",

        "The Adaptive Combat Rifle was originally developed by Magpul as the Masada, then licensed by Bushmaster LLC for future development and production. Bushmaster was subsequently made part of The Freedom Group by owner Cerberus Capital Management, as was Remington Arms, and both companies have worked to bring ACR from prototype to production.",

        "It is a submachine gun designed by the German firearms manufacturer Heckler & Koch after the success of the then-new G3 assault rifle. Derived from the G3, the MP5 entered production in 1966 and is still being produced today, with no future plans to end production. The most common variants fire standard 9x19mm Parabellum ammunition at roughly 800 rounds per minute.",

        "The G36 is a German 5.56mm assault rifle, disigned in the early 90's by Heckler & Koch and accepted into the German military 1997. It replaced the G3 and was a higher end assault rifle in the popular game Call of Duty 4 Modern Warfare.",

        "The MP7 is an automatic PDW (personal defense weapon) developed by Heckler & Koch, designed as a supercompact armor-piercing submachine gun (SMG). It fires H&K's proprietary 4.6x30mm pistol round, a round used only by it and the MP7's pistol equivalent: the H&K UCP.",

        "A SMG with a incredibly high rate of fire and extremely compact, simple, and cheap design. Often seen with an iconic suppressor, or on one's hip.",

        "The Steyr AUG was designed in the early '70s by the Austrian defense firm Steyr Mannlicher GmbH for the Austrian Army. Since then, it has spread to many users worldwide who enjoy its low weight and compact arrangement. Since its inception it has evolved into variants tailored for many missions and situations, including a submachine gun variant firing pistol ammunition.",

        "The M4 Carbine is essentially a smaller and lighter version of the M16A2 assault rifle. It is so similar that the two weapons share 80% of their parts with each other. The original M4 has selective fire options of semi-automatic and three-round burst, much like the M16A2. The M4A1, and all models after it, have the three-round burst replaced with a fully-automatic fire mode."
    };

    /// <summary>
    /// Heading, description and picture targets, filled once in Start from the same random index.
    /// </summary>
    public Text headingText;
    public Text detailsText;
    public Image speiteImage;

	// Use this for initialization
	void Start ()
    {
        // GameManager.backToMenu stores "Missions", so returning from a mission takes the else
        // branch, and so does a missing key.
        if (PlayerPrefs.GetString("WhatToLoad") == "Menu")
        {
            // LoadSceneAsync returns at once, so the weapon info below is still set while the load
            // runs.
            SceneManager.LoadSceneAsync(1);
        }
        else
        {
            SceneManager.LoadSceneAsync(3);
        }


        // Unity's integer Random.Range excludes the upper bound, so with 20 sprites the index is 0
        // to 19. An empty gunsImages gives 0, and the sprite lookup below then throws.
        int randomNum = Random.Range(0, gunsImages.Length);
        headingText.text = names[randomNum];
        detailsText.text = details[randomNum];
        // The sprite uses the same index as both texts, keeping picture and description matched.
        speiteImage.sprite = gunsImages[randomNum];
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
