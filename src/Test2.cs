/*
 * Simulates a VP balance that the user spends on six rows of star upgrades, each of which adds a
 * daily VP rate. entervp sets the starting balance. The plus and minus methods for rows 1 and 2
 * charge or refund the balance, adjust a press counter and update the combined daily rate. Rows 3
 * to 6 only move their own displayed number. nextbutton pays out the row 1 and row 2 rates times
 * the integers typed into field1 and field2, clears those rows and advances a day count by 40.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Test2 : MonoBehaviour
{
    public TextMeshProUGUI bintang1;
    public TextMeshProUGUI bintang2;
    public TextMeshProUGUI bintang3;
    public TextMeshProUGUI bintang4;
    public TextMeshProUGUI bintang5;
    public TextMeshProUGUI bintang6;

    public TextMeshProUGUI textcount1;
    public TextMeshProUGUI textcount2;
    public TextMeshProUGUI textcount3;
    public TextMeshProUGUI textcount4;
    public TextMeshProUGUI textcount5;
    public TextMeshProUGUI textcount6;

    public TextMeshProUGUI totaltext;
    public TextMeshProUGUI saldotext;
    public TextMeshProUGUI bulantext;

    /// <summary>
    /// Current daily rate per row. These are stored as double but stepped by float literals, so a
    /// step such as 0.3f carries the float's rounding, 0.30000001192092896.
    /// </summary>
    private double numb1;
    private double numb2;
    private double numb3;
    private double numb4;
    private double numb5;
    private double numb6;
    private double totalnumb1;
    private double totalnumb2;
    private double total, saldo;
    private double vppengguna, vpsekarang;
    private int counter1, counter2, counter3, counter4, counter5, counter6, counterbulan;
    // Start is called before the first frame update

    public InputField fieldvp, field1, field2;
    void Start()
    {
        bintang1.text = "0";
        bintang2.text = "0";
        bintang3.text = "0";
        bintang4.text = "0";
        bintang5.text = "0";
        bintang6.text = "0";
        numb1 = 0;
        numb2 = 0;
        numb3 = 0;
        numb4 = 0;
        numb5 = 0;
        numb6 = 0;
        counter1 = 0;
        counter2 = 0;
        counter3 = 0;
        counter4 = 0;
        counter5 = 0;
        counter6 = 0;


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void bintang1tambah()
    {
        // The limit equals exactly seven steps of 0.3f and the test is strict, so eight presses
        // succeed (numb1 reaches about 2.4) and the ninth is refused. Each step is exact in
        // double, so minus presses bring numb1 back to exactly 0.
        if (numb1 > 2.1000000834465027){
            return;
        }
        // A press needs 10 VP; with saldo at 5 it is refused and nothing changes.
        if (saldo-10 < 0){
            return;
        }
        saldo -= 10;
        saldotext.text = "Saldo = "+saldo.ToString("0.###")+" VP";
        counter1 += 1;
        textcount1.text = counter1.ToString();
        numb1 = numb1 + 0.3f;
        bintang1.text = numb1.ToString("0.###");
        total = numb1 + numb2;
        totaltext.text = total.ToString("0.###")+" VP/hari";

        
    }
    public void bintang1kurang()
    {

        if (numb1 <= 0)
        {
            return;

        }
        saldo += 10;
        saldotext.text = "Saldo = "+saldo.ToString("0.###")+" VP";
        counter1 -= 1;
        textcount1.text = counter1.ToString();
        numb1 = numb1 - 0.3f;
        bintang1.text = numb1.ToString("0.###");
        total = numb1 + numb2;
        totaltext.text = total.ToString("0.###")+" VP/hari";
    }
    public void bintang2tambah()
    {

        if (saldo-100 < 0){
            return;
        }
        
        // This cap is checked only after the balance test. Once numb2 is above 27.891f, a press
        // charges nothing, leaves the counter and labels untouched, and sets numb2 to 30.99f.
        if (numb2 > 27.891f)
        {
        numb2 =30.99f;
        return;
        }
        saldo -= 100;
        saldotext.text = "Saldo = "+saldo.ToString("0.###")+" VP";
        counter2 += 1;
        textcount2.text = counter2.ToString();
        numb2 = numb2 + 3.099f;
        bintang2.text = numb2.ToString("0.###");
        total = numb1 + numb2;
        totaltext.text = total.ToString("0.###")+" VP/hari";
    }
    public void bintang2kurang()
    {
        // Below one step the rate is cleared without a refund; otherwise 100 VP is returned per
        // step.
        if (numb2 < 3.099f)
        {
            numb2 = 0;
        return;
        }
        saldo += 100;
        saldotext.text = "Saldo = "+saldo.ToString("0.###")+" VP";
        counter2 -= 1;
        textcount2.text = counter2.ToString();
        numb2 = numb2 - 3.099f;
        bintang2.text = numb2.ToString("0.###");
        total = numb1 + numb2;
        totaltext.text = total.ToString("0.###")+" VP/hari";
    }
    public void bintang3tambah()
    {
        // Rows 3 to 6 share this pattern. The first press from 0 jumps past the 2.3f limit (here
        // to 15.75), so later presses are refused and the row only toggles between 0 and one step.
        // These rows never touch saldo or total.
        if (numb3 > 2.3f){
            return ;
        }
        numb3 = numb3 + 15.75f;
        bintang3.text = numb3.ToString();
    }
    public void bintang3kurang()
    {
        if (numb3 <= 0)
        {
            return;
        }
        numb3 = numb3 - 15.75f;
        bintang3.text = numb3.ToString();
    }

    public void bintang4tambah()
    {
        if (numb4 > 2.3f){
            return ;
        }
        numb4 = numb4 + 32.001f;
        bintang4.text = numb4.ToString();
    }
    public void bintang4kurang()
    {
        if (numb4 <= 0)
        {
            return;
        }
        numb4 = numb4 - 32.001f;
        bintang4.text = numb4.ToString();
    }

    public void bintang5tambah()
    {
        if (numb5 > 2.3f){
            return ;
        }
        numb5 = numb5 + 162.501f;
        bintang5.text = numb5.ToString();
    }
    public void bintang5kurang()
    {
        if (numb5 <= 0)
        {
            return;
        }
        numb5 = numb5 - 162.501f;
        bintang5.text = numb5.ToString();
    }

     public void bintang6tambah()
    {
        if (numb6 > 2.3f){
            return ;
        }
        numb6 = numb6 + 337.5f;
        bintang6.text = numb6.ToString();
    }
    public void bintang6kurang()
    {
        if (numb6 <= 0)
        {
            return;
        }
        numb6 = numb6 - 337.5f;
        bintang6.text = numb6.ToString();
    }


     public void entervp(){
        // double.Parse uses the current culture and throws FormatException on empty or non-numeric
        // text, leaving saldo unchanged. A valid value replaces the balance without resetting any
        // row.
        vppengguna = double.Parse(fieldvp.text);
        saldo = vppengguna;
        saldotext.text = "Saldo = "+vppengguna.ToString("0.###")+" VP";
    }

    public void nextbutton(){
       // Both int.Parse calls run before the assignment, so bad input in either field throws and
       // leaves saldo unchanged. Example: numb1 at 0.9 with field1 at 30 and numb2 at 0 adds 27
       // VP.
       saldo = saldo + numb1*int.Parse(field1.text)+numb2*int.Parse(field2.text);
      

        // Truncates saldo to whole VP before converting to rupiah at 14700 per VP; 12.9 VP shows
        // as 176400.
        saldotext.text = "Saldo = "+saldo.ToString("0.###")+" VP atau Rp."+((long)saldo * 14700).ToString();
        // Rows 1 and 2 are cleared without refunding the VP spent on them.
        counter1 =0;
        textcount1.text = counter1.ToString();
        numb1=0;
        bintang1.text = numb1.ToString("0.###");

        counter2 =0;
        textcount2.text = counter1.ToString();
        numb2=0;
        bintang2.text = numb2.ToString("0.###");
        total = 0;
        totaltext.text = total.ToString("0.###")+" VP/hari";

        // Each press adds 40 days, starting from the field default of 0. The month figure uses
        // integer division, so 40, 80 and 120 days show as 1, 2 and 4 months.
        counterbulan = counterbulan + 40;
        bulantext.text = (counterbulan/30).ToString()+" bulan atau "+counterbulan.ToString() + " hari";
    }
}
