/*
 * Loads player body measurements from a text asset when the scene starts. Each row gives height,
 * width, length and thickness, parsed with invariant culture into _myList.player.
 */
using System.Globalization;
using UnityEngine;

public class CSVReader : MonoBehaviour
{
    [System.Serializable]
    public class Player
    {
        
        public float height;
        public float width;
        public float length;
        public float thickness;
        
    }

    [System.Serializable]
    public class  PlayerList
    {
        public Player[] player;
    }

    public PlayerList _myList = new PlayerList();
    public TextAsset textAssetData;

    private void Start()
    {
        ReadCSV();
    }

    void ReadCSV()
    {
        
        string[] data = textAssetData.text.Split(new string[] {",", "\n"}, System.StringSplitOptions.None);
        // Tokens come in groups of four, and the first group is the header row, so it is skipped.
        // Example: a header plus two rows gives 12 tokens, 12/4 - 1 = 2 players, and player 0
        // reads tokens 4 to 7. A trailing newline adds one empty token, which integer division
        // drops.
        int tableSize = data.Length / 4 - 1;
        _myList.player = new Player[tableSize];
        for (int i = 0; i <tableSize; i++)
        {
            _myList.player[i] = new Player();
            _myList.player[i].height = float.Parse(data[4*(i+1)], CultureInfo.InvariantCulture);
            _myList.player[i].width = float.Parse(data[4*(i+1)+1], CultureInfo.InvariantCulture);
            _myList.player[i].length = float.Parse(data[4*(i+1)+2], CultureInfo.InvariantCulture);
            _myList.player[i].thickness = float.Parse(data[4*(i+1)+3], CultureInfo.InvariantCulture);
            
        }
    }
}
