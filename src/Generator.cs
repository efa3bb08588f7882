/*
 * Builds a random 4x4 colour pattern for the current level and shows it as a grid of buttons until
 * the player presses the ready button. Start advances the level counter held by Menu and picks
 * that level's {squares, colours} pair. It then paints random cells of array3 with colour codes 1
 * to 4 and maps each code to a texture in BTN. OnGUI draws BTN and, on ready, hands control to
 * test_1, which later reads array3 to judge the player's answer and calls Start again for the next
 * level.
 */
using UnityEngine;

public class Generator : MonoBehaviour
{
    /// <summary>
    /// k1 is the width scale and k2 the height scale against a 320x480 layout, both set in Start.
    /// Each OnGUI rectangle multiplies its x and width by k1 and its y and height by k2, so the
    /// grid fills the screen at any resolution.
    /// </summary>
    private float k1;
    private float k2;
    private int randomValue;
    public Texture white = new Texture();
    public Texture red = new Texture();
    public Texture green = new Texture();
    public Texture blue = new Texture();
    public Texture ready = new Texture();

    /// <summary>
    /// Texture per cell in row-major order: cell (row i, column j) sits at index i*4+j, so row 1,
    /// column 2 is index 6. Start fills it and OnGUI draws it.
    /// </summary>
    private Texture[] BTN = new Texture[16];

    /// <summary>
    /// Pair for the current level, chosen in Start: LVL[0] is how many squares to place and LVL[1]
    /// how many colours (2, 3 or 4) may appear.
    /// </summary>
    int[] LVL = new int[0];
    int NumberOfColumn = -1;
    int NumberOfRow = -1;
    int NumberOfColor = -1;
    int NumberOfLevel = 1; // Текущий номер уровня 
    // Характеристики уровней: первый параметр - число квадратиков; второй - количество цветов в нем
    /// <summary>
    /// Each pair is {squares placed, colours used}. Squares are drawn with replacement, so fewer
    /// distinct cells may change than the first number says. Level 45 is the last entry.
    /// </summary>
    private int[] lvl1 = { 1, 2 };
    private int[] lvl2 = { 2, 2 };
    private int[] lvl3 = { 2, 3 };
    private int[] lvl4 = { 3, 2 };
    private int[] lvl5 = { 3, 3 };
    private int[] lvl6 = { 3, 4 };
    private int[] lvl7 = { 4, 2 };
    private int[] lvl8 = { 4, 3 };
    private int[] lvl9 = { 4, 4 };
    private int[] lvl10 = { 5, 2 };
    private int[] lvl11 = { 5, 3 };
    private int[] lvl12 = { 5, 4 };
    private int[] lvl13 = { 6, 2 };
    private int[] lvl14 = { 6, 3 };
    private int[] lvl15 = { 6, 4 };
    private int[] lvl16 = { 7, 2 };
    private int[] lvl17 = { 7, 3 };
    private int[] lvl18 = { 7, 4 };
    private int[] lvl19 = { 8, 2 };
    private int[] lvl20 = { 8, 3 };
    private int[] lvl21 = { 8, 4 };
    private int[] lvl22 = { 9, 2 };
    private int[] lvl23 = { 9, 3 };
    private int[] lvl24 = { 9, 4 };
    private int[] lvl25 = { 10, 2 };
    private int[] lvl26 = { 10, 3 };
    private int[] lvl27 = { 10, 4 };
    private int[] lvl28 = { 11, 2 };
    private int[] lvl29 = { 11, 3 };
    private int[] lvl30 = { 11, 4 };
    private int[] lvl31 = { 12, 2 };
    private int[] lvl32 = { 12, 3 };
    private int[] lvl33 = { 12, 4 };
    private int[] lvl34 = { 13, 2 };
    private int[] lvl35 = { 13, 3 };
    private int[] lvl36 = { 13, 4 };
    private int[] lvl37 = { 14, 2 };
    private int[] lvl38 = { 14, 3 };
    private int[] lvl39 = { 14, 4 };
    private int[] lvl40 = { 15, 2 };
    private int[] lvl41 = { 15, 3 };
    private int[] lvl42 = { 15, 4 };
    private int[] lvl43 = { 16, 2 };
    private int[] lvl44 = { 16, 3 };
    private int[] lvl45 = { 16, 4 };
 

    /// <summary>
    /// Colour code per cell: 1 white, 2 red, 3 green, 4 blue, matching the textures picked in
    /// Start. It is public because test_1 reads it when the player presses check.
    /// </summary>
    public int[,] array3 = { { 1, 1, 1, 1 }, 
                             { 1, 1, 1, 1 }, 
                             { 1, 1, 1, 1 }, 
                             { 1, 1, 1, 1 } }; 
    public void Start()
    {
        k2 = Screen.height / 480.0f;
        k1 = Screen.width/320.0f;
        // Every cell goes back to 1 before new squares are placed, so colours from the previous
        // level do not carry over. A fresh array is assigned rather than edited in place.
        array3 = new int[,] { { 1, 1, 1, 1 }, 
                              { 1, 1, 1, 1 }, 
                              { 1, 1, 1, 1 }, 
                              { 1, 1, 1, 1 } }; //обнуление до прихода new lvl
        ((Menu)Camera.mainCamera.gameObject.GetComponent("Menu")).nomerurovnya++; // Увеличиваем номер уровня на 1
        // The increment on the line above comes first, so a Menu count of 0 makes the first call
        // play level 1, and each later call from test_1 moves one level up.
        NumberOfLevel = ((Menu)Camera.mainCamera.gameObject.GetComponent("Menu")).nomerurovnya; // И присваиваем текущему уровню

        // Only levels 1 to 45 have a case; any other level number leaves LVL as it was.
        switch (NumberOfLevel)
        {
            case 1:
                LVL = lvl1;
                break;
            case 2:
                LVL = lvl2;
                break;
            case 3:
                LVL = lvl3;
                break;
            case 4:
                LVL = lvl4;
                break;
            case 5:
                LVL = lvl5;
                break;
            case 6:
                LVL = lvl6;
                break;
            case 7:
                LVL = lvl7;
                break;
            case 8:
                LVL = lvl8;
                break;
            case 9:
                LVL = lvl9;
                break;
            case 10:
                LVL = lvl10;
                break;
            case 11:
                LVL = lvl11;
                break;
            case 12:
                LVL = lvl12;
                break;
            case 13:
                LVL = lvl13;
                break;
            case 14:
                LVL = lvl14;
                break;
            case 15:
                LVL = lvl15;
                break;
            case 16:
                LVL = lvl16;
                break;
            case 17:
                LVL = lvl17;
                break;
            case 18:
                LVL = lvl18;
                break;
            case 19:
                LVL = lvl19;
                break;
            case 20:
                LVL = lvl20;
                break;
            case 21:
                LVL = lvl21;
                break;
            case 22:
                LVL = lvl22;
                break;
            case 23:
                LVL = lvl23;
                break;
            case 24:
                LVL = lvl24;
                break;
            case 25:
                LVL = lvl25;
                break;
            case 26:
                LVL = lvl26;
                break;
            case 27:
                LVL = lvl27;
                break;
            case 28:
                LVL = lvl28;
                break;
            case 29:
                LVL = lvl29;
                break;
            case 30:
                LVL = lvl30;
                break;
            case 31:
                LVL = lvl31;
                break;
            case 32:
                LVL = lvl32;
                break;
            case 33:
                LVL = lvl33;
                break;
            case 34:
                LVL = lvl34;
                break;
            case 35:
                LVL = lvl35;
                break;
            case 36:
                LVL = lvl36;
                break;
            case 37:
                LVL = lvl37;
                break;
            case 38:
                LVL = lvl38;
                break;
            case 39:
                LVL = lvl39;
                break;
            case 40:
                LVL = lvl40;
                break;
            case 41:
                LVL = lvl41;
                break;
            case 42:
                LVL = lvl42;
                break;
            case 43:
                LVL = lvl43;
                break;
            case 44:
                LVL = lvl44;
                break;
            case 45:          
                LVL = lvl45;
                break;

        }

        // Places LVL[0] squares. Random.Range with int bounds excludes the upper bound, so row and
        // column are each 0 to 3. A cell may be chosen twice, and the later colour wins.
        for (int i = 0; i < LVL[0]; i++)
        {
            NumberOfRow = Random.Range(0, 4);
            NumberOfColumn = Random.Range(0, 4);
            // randomValue is 0 to 100 inclusive. The modulo tests below turn it into a colour
            // code, and earlier tests take priority.
            randomValue = Random.Range(0, 101);

            // With two colours only 0 and 100 give code 1 (white); every other value gives 2
            // (red), so almost every placed square shows red.
            if (LVL[1] == 2)
            {
                if (randomValue % 100 == 0)
                {
                    NumberOfColor = 1;
                }
                else
                {
                    NumberOfColor = 2;
                }
            }
            // With three colours, multiples of 10 give 1, other multiples of 3 give 2, and the
            // rest give 3. For example, 30 gives 1, 33 gives 2 and 34 gives 3.
            if (LVL[1] == 3)
            {
                if (randomValue % 10 == 0)
                {
                    NumberOfColor = 1;
                }
                else if (randomValue % 3 == 0)
                {
                    NumberOfColor = 2;
                }
                else
                {
                    NumberOfColor = 3;
                }
            }
            // With four colours the tests run 9, 8, 7 in order: 63 gives 1; 56 gives 2 (56 % 9 is
            // 2, 56 % 8 is 0); 49 gives 3; and 50 gives 4.
            if (LVL[1] == 4)
            {
                if (randomValue % 9 == 0)
                {
                    NumberOfColor = 1;
                }
                else if (randomValue % 8 == 0)
                {
                    NumberOfColor = 2;
                }
                else if (randomValue % 7 == 0)
                {
                    NumberOfColor = 3;
                }
                else
                {
                    NumberOfColor = 4;
                }
            }

                array3[NumberOfRow,NumberOfColumn] = NumberOfColor;
                // Запись в матрицу массива 

        }

            // Translates the final codes into BTN; every cell holds 1 to 4 here, so every BTN
            // entry is set.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    switch (array3[i, j])
                    {
                        case 1:    // Если в какой-то позишн задан array1, то кнопка заменяется на эту кнопку и т.д.
                            BTN[i * 4 + j] = white;
                            break;
                        case 2:
                            BTN[i * 4 + j] = red;
                            break;
                        case 3:
                            BTN[i * 4 + j] = green;
                            break;
                        case 4:
                            BTN[i * 4 + j] = blue;
                            break;
                    }

                }

            }
        }
    private void Update()
    {

    }
    private void OnGUI()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                // Row i starts 80 reference pixels below row i-1, with row 0 at 80, which leaves
                // the top band free. Column j starts at j*80, so four 80-wide columns span the
                // 320-wide layout.
                GUI.Button(new Rect(k1 * (j * 80f), k2 * ((i * 80f) + 80f), k1 * 80f, k2 * 80f), BTN[4 * i + j]);
            }
        }
		
        // The ready button fills the bottom 80-pixel band. Disabling this component stops its
        // OnGUI calls, which hides the pattern, while enabling test_1 shows the blank grid in the
        // same cells.
        if (GUI.Button(new Rect(0f, k2 * (480f - 80f), k1 * 320, k2 * 80f), ready))
        {
            ((test_1)Camera.mainCamera.gameObject.GetComponent("test_1")).enabled = true;
            ((Generator)Camera.mainCamera.gameObject.GetComponent("Generator")).enabled = false;
        }

    }
}
