/*
 * A singleton player profile that keeps money, distance and kill counts in persistent preferences
 * through the Preffs helpers. It also holds the carried inventory in memory. Selling turns the
 * inventory into money and sold counters, then empties it and refreshes the corpse bar. save
 * writes the inventory and the player's transform as XML strings and then flushes PlayerPrefs.
 * load reads them back, and the transform is restored only outside hunt season.
 */
using UnityEngine;

using System.Xml.Serialization;
using System.IO;

[System.Serializable]
public class PlayerModel
{
    public const int maxMoney = 100000;

    //INVENTORY
    public Inventory inventory;

    //SINGLETON
    private static PlayerModel _instance;



    /// <summary>
    /// Runs once per process, when instance is first read, so the first-run check is also made only
    /// once.
    /// </summary>
    private PlayerModel() {

        inventory = new Inventory();
			
		// The flag makes the 1000 starting money and the first-play timestamp happen once per
		// preferences store, not once per launch.
		if(PlayerPrefs.GetInt("player_first_run", 0) == 0){
			money = 1000;

			Preffs.setPlayerFirstPlayedAt(DateTimeUtil.getToUnixTimestamp(System.DateTime.Now));

			PlayerPrefs.SetInt("player_first_run", 1);
		}

    }

    public static PlayerModel instance {
        get {
            // Lazy creation: whichever caller touches instance first triggers the first-run logic
            // above.
            if (_instance == null) {
                _instance = new PlayerModel();
            }

            return _instance;
        }
    }

    //PROPERTIES
    public int money {
        get {
            return Preffs.getPlayerMoney();
        }

        set {
            Preffs.setPlayerMoney(value);
        }
    }

    public int rank{
        get{
            // Each part is rounded on its own. For example, 60 kills gives 2 and 5000 distance
            // gives 1, so the rank is 3.
            return Mathf.RoundToInt(killsCount/30f) + Mathf.RoundToInt(passedDistance/5000f);
        }
    }

    public float passedDistance{
        get{
            return Preffs.getPlayerPassedDistance();
        }

        set{
            Preffs.setPlayerPassedDistance(value);
        }
    }

    public int killsCount{
        get{
            return Preffs.getPlayerKillsCount();
        }
        set{
            Preffs.setPlayerKillsCount(value);
        }
    }
    //END PROPERTIES
    //*********************

    public void reset()
    {
        inventory = new Inventory();
    }

    //MANAGER FUNCTIONS
    public void addMoney(int amount)
    {
        // Each call reads the stored value and writes the new one back through the property.
        money += amount;
    }

    public void reduceMoney(int amount)
    {
        money -= amount;
    }

    public bool haveEnoughMoney(int amount)
    {
        return amount <= money;
    }
    //END MANAGER FUNCTIONS
    //***********************

    //INVENTORY FUNCTIONS
    public void addToInventory(AnimalModel animal)
    {
        inventory.animals.Add(animal);

        // Keeps the on-screen corpse counter in step with the inventory size.
        MenuController<GameMenuController>.instance.refreshCorpseCountBar(inventory.animals.Count);
    }

    public void sellAllInventory()
    {
        // The order matters here: the counters loop over the current animals, so both steps must
        // run before the inventory is replaced.
        addMoney(getInventoryCost());
        incrementSoldAnimals();
        //reset
        inventory = new Inventory();
        // The new inventory is empty, so this passes its count of zero to the bar.
        MenuController<GameMenuController>.instance.refreshCorpseCountBar(inventory.animals.Count);
    }

    public int getInventoryCost()
    {
        int cost = 0;
        foreach (AnimalModel animal in inventory.animals)
        {
            cost += animal.price;
        }

        return cost;
    }

    public void saveInventory(){
		//convert inventory to string
		if(inventory != null){
			Debug.Log(inventory);

			var stringwriter = new System.IO.StringWriter();


			// Serializes using the runtime type, so the fields of any Inventory subclass are
			// written too.
			XmlSerializer serializer = new XmlSerializer(inventory.GetType());
			serializer.Serialize(stringwriter, inventory);

			//save
			PlayerPrefs.SetString("player_inventory", stringwriter.ToString());

			Debug.Log("saved inventroy");
		}
    }
    //END INVENTORY FUNCTIONS
    //*****************************



    //LOAD UNLOAD
    public void load(){
        // The transform needs a live PlayerScript. In hunt season the saved transform is skipped,
        // and whatever position the scene sets up is kept.
        if(PlayerScript.instance != null && GameManager.instance.gameMode != GameManager.GameMode.HuntSeason ){ //don't load transform in hunt season!
            loadTransform();
        }

        loadInventory();
    }

    private void loadInventory(){
        try{
			//convert string to inventory model
			string content = PlayerPrefs.GetString("player_inventory", string.Empty);
            // An empty string means nothing was saved yet, and the inventory made in the
            // constructor stays.
            if (content != string.Empty)
            {
                // Uses the current inventory's type, which relies on inventory already being
                // non-null.
                XmlSerializer serializer = new XmlSerializer(inventory.GetType());
                StringReader reader = new StringReader(content);
                inventory = serializer.Deserialize(reader) as Inventory;
			}
        }catch{
            Debug.Log("can't load inventory");
        }
    }

    public void save(){
        saveInventory();
        saveTransform();

        // Flushes every PlayerPrefs change written above to storage.
        PlayerPrefs.Save();
        MenuController<GameMenuController>.instance.hintsScript.show("Saved");
    }

    private void saveTransform(){
        //save position
        Vector3 posToSave = PlayerScript.instance.transform.position;

        // A zero position is not written, so the earlier saved value survives.
        if (posToSave != Vector3.zero)
        {
            StringWriter stringWriterPos = new System.IO.StringWriter();

            XmlSerializer serializerPos = new XmlSerializer(posToSave.GetType());
            serializerPos.Serialize(stringWriterPos, posToSave);

            Preffs.setPlayerSavedPosition(stringWriterPos.ToString());
        }

        //save rotation
        Vector3 rotToSave = new Vector3(0, PlayerScript.instance.mainTransform.eulerAngles.y, 0);

        if (rotToSave != Vector3.zero)
        {
            StringWriter stringWriterRot = new System.IO.StringWriter();

            XmlSerializer serializerRot = new XmlSerializer(rotToSave.GetType());
            serializerRot.Serialize(stringWriterRot, rotToSave);

            Preffs.setPlayerSavedRotation(stringWriterRot.ToString());
        }
    }

    private void loadTransform(){
        string posString = Preffs.getPlayerSavedPosition();
        
		if (posString != null && posString != string.Empty)
        {
            // When no position has been saved yet, the player goes to the game manager's default
            // position instead.
            PlayerScript.instance.transform.position = getSavedPosition();
        }else{
			//move to default
			PlayerScript.instance.transform.position = GameManager.instance.defaultPlayerPosition;
		}


        string rotString = Preffs.getPlayerSavedRotation();

        // Rotation has no fallback: the current rotation stays when nothing was saved.
        if (rotString != null && rotString != string.Empty)
        {
            PlayerScript.instance.transform.rotation = getSavedRotation();
        }
    }

    public Vector3 getSavedPosition(){
        string posString = Preffs.getPlayerSavedPosition();
        XmlSerializer serializerPos = new XmlSerializer(typeof(Vector3));
        StringReader readerPos = new StringReader(posString);

        Vector3 position = (Vector3)serializerPos.Deserialize(readerPos);

        return position;
    }

    public Quaternion getSavedRotation(){
        string rotString = Preffs.getPlayerSavedRotation();

        // Rotation is stored as Euler angles in a Vector3, not as a Quaternion, and is converted
        // back here.
        XmlSerializer serializerRot = new XmlSerializer(typeof(Vector3));
        StringReader readerRot = new StringReader(rotString);

        Vector3 rotationEul = (Vector3)serializerRot.Deserialize(readerRot);

        return Quaternion.Euler(rotationEul);
    }
    //END LOAD UNLOAD
    //************************


    //sold animals count
    public void incrementSoldAnimals()
    {
		foreach(AnimalModel animal in inventory.animals){
			//specific increment
			string soldCountKey = "sold_count_" + animal.specificationType;

			// Each animal adds 1 to its type's key and to the total. For example, three animals of
			// one type add 3 to both.
			PlayerPrefs.SetInt(soldCountKey, PlayerPrefs.GetInt(soldCountKey, 0) + 1);

			//total
			PlayerPrefs.SetInt("sold_count_total", PlayerPrefs.GetInt("sold_count_total", 0) + 1);
		}
    }

    public int getTotalSoldAnimalsCount(){
        return PlayerPrefs.GetInt("sold_count_total", 0);
    }

}
