/*
 * Shows a blank 4x4 grid that the player recolours from memory, then checks it against Generator's
 * pattern. Each cell button cycles its code in array through 1, 2, 3, 4 and back to 1 (white, red,
 * green, blue) and shows the matching texture. The check button compares array with
 * Generator.array3 cell by cell. A mismatch flashes the background red and leaves the grid for
 * another try. A full match resets Menu's timer, swaps back to Generator, calls its Start for the
 * next level and clears this grid to white.
 */
using UnityEngine;
using System.Collections;

public class test_1 : MonoBehaviour {

    /// <summary>
    /// Counts the matching cells: it reaches 16 only when every cell matches, because any mismatch
    /// returns early.
    /// </summary>
    int matches =0; //Счетчик. Если нажал все элемент массива - проверил через Generator 
    /// <summary>
    /// Same scale factors as in Generator, width and height against 320x480, so these buttons land
    /// on the cells Generator drew.
    /// </summary>
    float k1;
    float k2;
    /// <summary>
    /// Colour that the Flash coroutine alternates with black; it is assigned only on a failed
    /// check, always red.
    /// </summary>
    private Color flashColor;
    public Texture white = new Texture();
    public Texture red = new Texture();
    public Texture green = new Texture();
    public Texture blue = new Texture();
    public Texture check = new Texture();

 
    /// <summary>
    /// One texture per cell, btn1 to btn16 in row-major order: btnN shows row (N-1)/4, column
    /// (N-1)%4, so btn6 is row 1, column 1.
    /// </summary>
    Texture btn1 = new Texture(), btn2 = new Texture(), btn3 = new Texture(), btn4 = new Texture(), btn5 = new Texture(), btn6 = new Texture(), btn7 = new Texture();
    Texture btn8 = new Texture(), btn9 = new Texture(), btn10 = new Texture(), btn11 = new Texture(), btn12 = new Texture(), btn13 = new Texture(), btn14 = new Texture(), btn15 = new Texture(), btn16 = new Texture();
    /// <summary>
    /// The player's codes, kept in step with btn1 to btn16 by each button's switch. Starting at all
    /// 1 matches Generator's baseline, so cells that Generator left white need no clicks.
    /// </summary>
    int[,] array = { { 1, 1, 1, 1 }, 
                     { 1, 1, 1, 1 }, 
                     { 1, 1, 1, 1 }, 
                     { 1, 1, 1, 1 } }; // Массив кнопок для дальнейшего сравнения

    /// <summary>
    /// Replaced by a reference to Generator.array3 on each check; the all-1 initial value never
    /// reaches the comparison.
    /// </summary>
    public int[,] array2 = { { 1, 1, 1, 1 }, 
                             { 1, 1, 1, 1 }, 
                             { 1, 1, 1, 1 }, 
                             { 1, 1, 1, 1 } }; // Массив кнопок сгенерированных



    // Use this for initialization
    void Start()
    {
        // Unity calls Start once per component, so this setup covers only the first level; the
        // success branch in OnGUI repeats the reset to white for later levels.
        k2 = Screen.height / 480.0f;
        k1 = Screen.width / 320.0f;
        btn1 = white;
        btn2 = white;
        btn3 = white;
        btn4 = white;
        btn5 = white;
        btn6 = white;
        btn7 = white;
        btn8 = white;
        btn9 = white;
        btn10 = white;
        btn11 = white;
        btn12 = white;
        btn13 = white;
        btn14 = white;
        btn15 = white;
        btn16 = white;
    }
    /// <summary>
    /// Blinks the main camera and Camera.allCameras[1] between flashColor and black, 0.3 seconds
    /// each. i counts finished cycles and the loop ends once it passes 2, giving three blinks of
    /// 0.6 seconds, 1.8 seconds in all.
    /// </summary>
    IEnumerator Flash()
    {
        int i = 0; 
        while (true)
        {
            Camera.mainCamera.backgroundColor = flashColor;
            Camera.allCameras[1].backgroundColor = flashColor;
            yield return new WaitForSeconds(0.3f);
            Camera.mainCamera.backgroundColor = Color.black;
            Camera.allCameras[1].backgroundColor = Color.black;
            yield return new WaitForSeconds(0.3f);
            i++;
            if (i > 2)
                yield break;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    void OnGUI()
    {
        // Row 0, column 0. GUI.Button returns true in the OnGUI call where the click lands, so the
        // switch runs once per click. Every cell button below repeats this pattern: the switch
        // advances the cell's code one step and sets the texture to the new colour, so clicks
        // cycle white, red, green, blue, white, with 4 wrapping to 1.
        if (GUI.Button(new Rect(k1 * 0f, k2 * 80f, k1 * 80f, k2 * 80f), btn1))
        {
            // A code outside 1 to 4 would match no case and the click would change nothing; this
            // method only ever stores 1 to 4.
            switch (array[0, 0])
            {
                case 1:
                    btn1 = red;
                    array[0, 0] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 

                    break;
                case 2:
                    btn1 = green;
                    array[0, 0] = 3;

                    break;
                case 3:
                    btn1 = blue;
                    array[0, 0] = 4;

                    break;
                case 4:
                    btn1 = white;
                    array[0, 0] = 1;
                    break;
            }
        }



        // Row 0, column 1: x is 80 reference pixels, one cell to the right.
        if (GUI.Button(new Rect(k1 * 80f, k2 * 80f, k1 * 80f, k2 * 80f), btn2))
        {
            switch (array[0, 1])
            {
                case 1:
                    btn2 = red;
                    array[0, 1] = 2;

                    break;
                case 2:
                    btn2 = green;
                    array[0, 1] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn2 = blue;
                    array[0, 1] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn2 = white;
                    array[0, 1] = 1;
                    break;
            }

        }


        if (GUI.Button(new Rect(k1 * 160f, k2 * 80f, k1 * 80f, k2 * 80f), btn3))
        {
            switch (array[0, 2])
            {
                case 1:
                    btn3 = red;
                    array[0, 2] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn3 = green;
                    array[0, 2] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn3 = blue;
                    array[0, 2] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn3 = white;
                    array[0, 2] = 1;
                    break;
            }

        }


        // Row 0, column 3, the rightmost cell: it starts at x 240 and ends at 320, the layout's
        // right edge.
        if (GUI.Button(new Rect(k1 * 240f, k2 * 80f, k1 * 80f, k2 * 80f), btn4))
        {
            switch (array[0, 3])
            {
                case 1:
                    btn4 = red;
                    array[0, 3] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn4 = green;
                    array[0, 3] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn4 = blue;
                    array[0, 3] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn4 = white;
                    array[0, 3] = 1;
                    break;
            }
        }




        // Row 1 starts here: y moves from 80 to 160 and x returns to 0. Cells 5 to 8 map to
        // array[1, 0] through array[1, 3].
        if (GUI.Button(new Rect(k1 * 0f, k2 * 160f, k1 * 80f, k2 * 80f), btn5))
        {
            switch (array[1, 0])
            {
                case 1:
                    btn5 = red;
                    array[1, 0] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn5 = green;
                    array[1, 0] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn5 = blue;
                    array[1, 0] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn5 = white;
                    array[1, 0] = 1;
                    break;
            }
        }



        if (GUI.Button(new Rect(k1 * 80f, k2 * 160f, k1 * 80f, k2 * 80f), btn6))
        {
            switch (array[1, 1])
            {
                case 1:
                    btn6 = red;
                    array[1, 1] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn6 = green;
                    array[1, 1] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn6 = blue;
                    array[1, 1] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn6 = white;
                    array[1, 1] = 1;
                    break;
            }
        }


        if (GUI.Button(new Rect(k1 * 160f, k2 * 160f, k1 * 80f, k2 * 80f), btn7))
        {
            switch (array[1, 2])
            {
                case 1:
                    btn7 = red;
                    array[1, 2] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn7 = green;
                    array[1, 2] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn7 = blue;
                    array[1, 2] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn7 = white;
                    array[1, 2] = 1;
                    break;
            }
        }

        if (GUI.Button(new Rect(k1 * 240f, k2 * 160f, k1 * 80f, k2 * 80f), btn8))
        {
            switch (array[1, 3])
            {
                case 1:
                    btn8 = red;
                    array[1, 3] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn8 = green;
                    array[1, 3] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn8 = blue;
                    array[1, 3] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn8 = white;
                    array[1, 3] = 1;
                    break;
            }
        }


        // Row 2 at y 240; cells 9 to 12 map to array[2, 0] through array[2, 3].
        if (GUI.Button(new Rect(k1 * 0f, k2 * 240f, k1 * 80f, k2 * 80f), btn9))
        {
            switch (array[2, 0])
            {
                case 1:
                    btn9 = red;
                    array[2, 0] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn9 = green;
                    array[2, 0] = 3;
                    break;
                case 3:
                    btn9 = blue;
                    array[2, 0] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn9 = white;
                    array[2, 0] = 1;
                    break;
            }
        }



        if (GUI.Button(new Rect(k1 * 80f, k2 * 240f, k1 * 80f, k2 * 80f), btn10))
        {
            switch (array[2, 1])
            {
                case 1:
                    btn10 = red;
                    array[2, 1] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn10 = green;
                    array[2, 1] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn10 = blue;
                    array[2, 1] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn10 = white;
                    array[2, 1] = 1;
                    break;
            }
        }


        if (GUI.Button(new Rect(k1 * 160f, k2 * 240f, k1 * 80f, k2 * 80f), btn11))
        {
            switch (array[2, 2])
            {
                case 1:
                    btn11 = red;
                    array[2, 2] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn11 = green;
                    array[2, 2] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn11 = blue;
                    array[2, 2] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn11 = white;
                    array[2, 2] = 1;
                    break;
            }
        }


        if (GUI.Button(new Rect(k1 * 240f, k2 * 240f, k1 * 80f, k2 * 80f), btn12))
        {
            switch (array[2, 3])
            {
                case 1:
                    btn12 = red;
                    array[2, 3] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn12 = green;
                    array[2, 3] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn12 = blue;
                    array[2, 3] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn12 = white;
                    array[2, 3] = 1;
                    break;
            }
        }
        // Row 3 at y 320, the last grid row; its bottom edge at 400 meets the top of the check
        // button.
        if (GUI.Button(new Rect(k1 * 0f, k2 * 320f, k1 * 80f, k2 * 80f), btn13))
        {
            switch (array[3, 0])
            {
                case 1:
                    btn13 = red;
                    array[3, 0] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn13 = green;
                    array[3, 0] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn13 = blue;
                    array[3, 0] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn13 = white;
                    array[3, 0] = 1;
                    break;
            }
        }



        if (GUI.Button(new Rect(k1 * 80f, k2 * 320f, k1 * 80f, k2 * 80f), btn14))
        {
            switch (array[3, 1])
            {
                case 1:
                    btn14 = red;
                    array[3, 1] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn14 = green;
                    array[3, 1] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn14 = blue;
                    array[3, 1] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn14 = white;
                    array[3, 1] = 1;
                    break;
            }
        }

        if (GUI.Button(new Rect(k1 * 160f, k2 * 320f, k1 * 80f, k2 * 80f), btn15))
        {
            switch (array[3, 2])
            {
                case 1:
                    btn15 = red;
                    array[3, 2] = 2;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 2:
                    btn15 = green;
                    array[3, 2] = 3;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 3:
                    btn15 = blue;
                    array[3, 2] = 4;
                    //Обработка в двухмерном массиве раскрашенных клеток 
                    break;
                case 4:
                    btn15 = white;
                    array[3, 2] = 1;
                    break;
            }
        }


        // Last cell, row 3, column 3, the bottom-right corner at x 240.
        if (GUI.Button(new Rect(k1 * 240f, k2 * 320f, k1 * 80f, k2 * 80f), btn16))
        {
            switch (array[3, 3])
            {
                case 1:
                    btn16 = red;
                    array[3, 3] = 2;
                    break;
                case 2:
                    btn16 = green;
                    array[3, 3] = 3;
                    break;
                case 3:
                    btn16 = blue;
                    array[3, 3] = 4;
                    break;
                case 4:
                    btn16 = white;
                    array[3, 3] = 1;
                    break;
            }
        }




        // The check button uses the same bottom band as Generator's ready button, so it appears
        // where the player just pressed.
        if (GUI.Button(new Rect(0f, k2 * (480f - 80f), k1 * 320, k2 * 80f), check))
        {
            // Read at press time rather than cached, because Generator.Start assigns a new array3
            // for each level.
            array2 = ((Generator)Camera.mainCamera.gameObject.GetComponent("Generator")).array3;
            // Reset before counting so earlier checks don't add to this one.
            matches = 0;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) // Произвести проверку
                {
                    // Compares row by row, and the first differing cell ends the check. The return
                    // leaves OnGUI for this call with array untouched, so the player can fix cells
                    // and press check again.
                    if (array[i, j] != array2[i, j]) // Если какой-то цвет отличается, то заново то, что у нас есть на поле
                    {
                        flashColor = Color.red; 
                        StartCoroutine("Flash");
                        return;
                    }
                    matches++;
                }
            // On success the order is timer, then component swap, then Generator.Start. Start must
            // be called by hand because Unity calls it only once; it increments the level, clears
            // array3 and builds a new pattern that Generator shows while this component is
            // disabled.
            if (matches == 16) //Если все цвета верные, то значит пройден логически, переходим на другой логически
            {
                ((Menu)Camera.mainCamera.gameObject.GetComponent("Menu")).time = 60;
                    ((test_1)Camera.mainCamera.gameObject.GetComponent("test_1")).enabled = false;
                    ((Generator)Camera.mainCamera.gameObject.GetComponent("Generator")).enabled = true;
                    ((Generator)Camera.mainCamera.gameObject.GetComponent("Generator")).Start();
                    // Back to all 1 so the next level's input starts from the same baseline
                    // Generator uses; otherwise the previous answer would stay on the grid and
                    // enter the next comparison.
                    array = new int[,] { { 1, 1, 1, 1 }, 
                                 { 1, 1, 1, 1 }, 
                                 { 1, 1, 1, 1 }, 
                                 { 1, 1, 1, 1 } };

                    // Textures are reset together with array so each button shows white while its
                    // code is 1; the two must stay in step for the buttons to show what is
                    // compared.
                    btn1 = white;
                    btn2 = white;
                    btn3 = white;
                    btn4 = white;
                    btn5 = white;
                    btn6 = white;
                    btn7 = white;
                    btn8 = white;
                    btn9 = white;
                    btn10 = white;
                    btn11 = white;
                    btn12 = white;
                    btn13 = white;
                    btn14 = white;
                    btn15 = white;
                    btn16 = white;

                }
            }
        }
    
}
