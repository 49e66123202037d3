 /*
  * Drives one TextMeshPro subtitle label through one of five timed narration scripts. Start shows
  * a yellow prompt. startSubtitle then stops any running script and starts the one whose key,
  * "001" to "005", matches TargetNamesent. Each script runs as a coroutine: it switches the label
  * to white and swaps in lines with fixed waits between them. At the end it restores the yellow
  * prompt and calls Play on _audiosourcemusic of the MainController found on the object named
  * ScriptManager. The label is the only shared state, so a newly started script simply overwrites
  * whatever line the stopped one left.
  */
 using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SubtitleController : MonoBehaviour
{   
    /// <summary>
    /// The one label every method writes; it must be assigned before Start runs, since Start writes
    /// to it at once.
    /// </summary>
    public TextMeshProUGUI subtitletext;

    /// <summary>
    /// Key that startSubtitle compares against "001" to "005"; the comparison is exact and
    /// case-sensitive, so any other value, including null, plays nothing.
    /// </summary>
    public string TargetNamesent;

    // Start is called before the first frame update
    void Start()
    {
        // Yellow marks the idle prompt; the scripts switch to white while narrating and return to
        // this same colour and text when they finish.
        subtitletext.color =  new Color32 (255, 255, 0, 255); 
        subtitletext.text = "Arahkan kamera ke gambar QRcode dan tekan tombol Play";

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Entry point for replaying narration. Calling it again mid-script restarts from the first
    /// line, because the running coroutine is stopped first and the new one sets white before its
    /// first wait.
    /// </summary>
    public void startSubtitle() {

        // Stopping all five by name first keeps a single script writing the label at a time. The
        // string overload of StopCoroutine only stops coroutines begun with the string overload of
        // StartCoroutine, which is why the starts below also pass names.
        StopCoroutine("Sequence1");
        StopCoroutine("Sequence2");
        StopCoroutine("Sequence3");
        StopCoroutine("Sequence4");
        StopCoroutine("Sequence5");


        // When no key matches, every script has already been stopped and nothing restarts. The
        // label then keeps whatever line was showing, and the closing music call is skipped.
        if (TargetNamesent == "001")

        {
            StopCoroutine("Sequence1");
            StartCoroutine("Sequence1");
        }

        else if (TargetNamesent == "002")
        {
            StopCoroutine("Sequence2");
            StartCoroutine("Sequence2");
        }

        else if (TargetNamesent == "003")
        {
            StopCoroutine("Sequence3");
            StartCoroutine("Sequence3");
        }

        else if (TargetNamesent == "004")
        {
            StopCoroutine("Sequence4");
            StartCoroutine("Sequence4");
        }

        else if (TargetNamesent == "005")
        {
            StopCoroutine("Sequence5");
            StartCoroutine("Sequence5");
        }


    }
    // SEQUENCE 1 //
    IEnumerator Sequence1()
    {


        // Waits use WaitForSeconds, which follows scaled time, so this script lasts 30.5 seconds
        // at a time scale of 1 (4.5 + 9 + 3 + 3 + 4 + 4 + 3).
        subtitletext.color = new Color32 (255, 255, 255, 255);
        subtitletext.text = "Hai teman-teman, Selamat Datang di Edukasi Hoax Augmented Reality.";
        yield return new WaitForSeconds(4.5f);


        subtitletext.text = "Namaku Anna. Aku akan berbagi informasi tentang Hoax Dimana, akan dibagi dalam beberapa bagian.";
        yield return new WaitForSeconds(9f);


        subtitletext.text = "Yang pertama, apa itu Hoax?";
        yield return new WaitForSeconds(3f);


        subtitletext.text = "Yang kedua, ciri-ciri berita hoax.";
        yield return new WaitForSeconds(3f);


        subtitletext.text = "Yang ketiga, hukuman untuk penyebar berita hoax.";
        yield return new WaitForSeconds(4f);
        

        subtitletext.text = "Yang keempat, cara mengatasi berita hoax.";
        yield return new WaitForSeconds(4f);


        subtitletext.text = "Yuk, silahkan scan barcode selanjutnya.";
        yield return new WaitForSeconds(3f); 


        // The prompt is restored before the music call, so it is already back even if the
        // ScriptManager lookup below fails and throws.
        subtitletext.color =  new Color32 (255, 255, 0, 255); 
        subtitletext.text = "Arahkan kamera ke gambar QRcode dan tekan tombol Play";

        // ScriptManager is looked up by name at the end of every run rather than cached. The chain
        // fails if either the object or its MainController component is missing.
        GameObject.Find("ScriptManager").GetComponent<MainController>()._audiosourcemusic.Play();


    }
    // SEQUENCE 2 //
    IEnumerator Sequence2()
    {

        // This script's waits add up to 132.5 seconds, the longest of the five.
        subtitletext.color = new Color32 (255, 255, 255, 255);
        subtitletext.text = "Ingatkah kalian tentang pesan berantai di media sosial tentang Pancing Hujan dengan Baskom Air berisi Garam?";
        yield return new WaitForSeconds(6f);


        subtitletext.text = "Jika kalian pernah mengikuti instruksi tersebut,  berarti kalian pernah menjadi korban berita hoax.";
        yield return new WaitForSeconds(8f);


        subtitletext.text = "Jadi, apasih sebenarnya Hoax itu?";
        yield return new WaitForSeconds(4f);

        
        subtitletext.text = "Hoax adalah usaha untuk menipu atau mengakali masyarakat untuk mempercayai sesuatu.";
        yield return new WaitForSeconds(7f);


        subtitletext.text = "Penyebar Hoax membuat seseorang melihat suatu kebenaran menjadi kepalsuan atau sebaliknya.";
        yield return new WaitForSeconds(6.5f);


        subtitletext.text = "Lalu, apa itu UU ITE? Undang-undang Informasi dan Transaksi Elektronik (UU ITE),";
        yield return new WaitForSeconds(6.5f);


        subtitletext.text = "adalah UU yang mengatur tentang informasi serta transaksi elektronik, atau teknologi secara umum.";
        yield return new WaitForSeconds(8.5f);


        subtitletext.text = "Sekarang, kita akan melihat beberapa contoh kasus yang terjadi yang melanggar UU ITE mengenai berita bohong.";
        yield return new WaitForSeconds(9f);


        subtitletext.text = "Yang pertama, Sebar Hoaks, Pemuda Makassar Terancam 6 Tahun Penjara.";
        yield return new WaitForSeconds(6.5f);


        subtitletext.text = "Dalam kasusnya bersangkutan melakukan penyebaran berita bohong yang menghebohkan warga,";
        yield return new WaitForSeconds(6.5f);


        subtitletext.text = "dengan berita yang diunggah dalam media sosial Facebook miliknya, terkait adanya keributan,";
        yield return new WaitForSeconds(6.5f);
        

        subtitletext.text = "perang kelompok yang mengakibatkan korban jiwa dengan memposting gambar-gambar yang sangat sadis.";
        yield return new WaitForSeconds(6f);


        subtitletext.text = "Akibat dari perbuatannya pelaku dikenakan pasal Undang-undang ITE.";
        yield return new WaitForSeconds(6f);

        
        subtitletext.text = "Yang kedua, sebar Video Hoax Kematian Pasien Corona, Seorang Pria Diamankan.";
        yield return new WaitForSeconds(6.5f);


        subtitletext.text = "Tersangka tak menyangka kalau ulahnya menyebarkan video hoax,";
        yield return new WaitForSeconds(4f);


        subtitletext.text = "melalui aplikasi pesan singkat Whatsapp miliknya ini ternyata harus membuat dirinya berakhir di sel tahanan.";
        yield return new WaitForSeconds(7f);


        subtitletext.text = "Video hoax yang ia sebar ialah mengenai kematian pasien positif Covid-19 atau corona,";
        yield return new WaitForSeconds(6.5f);

        
        subtitletext.text = "padahal saat ini pasien sedang dirawat di ruang isolasi.";
        yield return new WaitForSeconds(4.5f);


        subtitletext.text = "Berita tersebut membuat masyarakat menjadi resah dan pelaku pun langsung diamankan petugas.";
        yield return new WaitForSeconds(6f);


        subtitletext.text = "Pelaku mengaku menyesali perbuatannya, namun ia tetap dikenakan pasal Undang-Undang ITE.";
        yield return new WaitForSeconds(6.5f);

        subtitletext.text = "Ingin tahu lebih lanjut? Yuk, scan barcode selanjutnya.";
        yield return new WaitForSeconds(4.5f);


        
        // Unlike the other scripts, the music call comes before the prompt is restored. If the
        // ScriptManager lookup fails, the last narrated line therefore stays on screen in white.
        GameObject.Find("ScriptManager").GetComponent<MainController>()._audiosourcemusic.Play();
        subtitletext.color =  new Color32 (255, 255, 0, 255); 
        subtitletext.text = "Arahkan kamera ke gambar QRcode dan tekan tombol Play";

    }
    // SEQUENCE 3 //
    IEnumerator Sequence3()
    {

        // Twelve lines with waits totalling 69 seconds.
        subtitletext.color = new Color32 (255, 255, 255, 255);
        subtitletext.text = "Peredaran berita hoax sama seperti peredaran obat terlarang,";
        yield return new WaitForSeconds(4.5f);


        subtitletext.text = "hoax dapat membahayakan dan merugikan masyarakat.";
        yield return new WaitForSeconds(4.5f);


        subtitletext.text = "Sebelum itu terjadi, ayo kita kenali ciri-ciri berita hoax.";
        yield return new WaitForSeconds(6f);

        
        subtitletext.text = "Ciri-ciri berita hoax, yang pertama, berita hoax didistribusikan melalui media sosial.";
        yield return new WaitForSeconds(8f);


        subtitletext.text = "Yang kedua, isi pesan kebanyakan menjelek-jelekan kredibilitas seseorang atau institusi.";
        yield return new WaitForSeconds(7f);


        subtitletext.text = "Yang ketiga, tidak sesuai dengan logika dan pengetahuan.";
        yield return new WaitForSeconds(5f);

        
        subtitletext.text = "Yang keempat, terlalu banyak menggunakan “katanya” dan dari grup sebelah.";
        yield return new WaitForSeconds(7f);


        subtitletext.text = "Yang kelima, dilakukan untuk memanfaatkan ketidaktahuan pembaca.";
        yield return new WaitForSeconds(5f);


        subtitletext.text = "Yang keenam, Sumber berita tidak jelas .";
        yield return new WaitForSeconds(3.5f);


        subtitletext.text = "Penting ya bagi kita agar selalu ingat kalau tidak ada yang menjamin kebenaran suatu berita,";
        yield return new WaitForSeconds(6f);

        
        subtitletext.text = "Oleh karena itu kita jangan mudah percaya dan harus berhati-hati dalam berbagi konten berita.";
        yield return new WaitForSeconds(7.5f);


        subtitletext.text = "Kenali lebih lanjut tentang hoax yuk, scan barcode selanjutnya";
        yield return new WaitForSeconds(5f);

        subtitletext.color =  new Color32 (255, 255, 0, 255); 
        subtitletext.text = "Arahkan kamera ke gambar QRcode dan tekan tombol Play";

        GameObject.Find("ScriptManager").GetComponent<MainController>()._audiosourcemusic.Play();


    }

    // SEQUENCE 4 //
    IEnumerator Sequence4()
    {

        // Waits total 105 seconds. The <i> tags in later lines are TextMeshPro rich-text markup;
        // they are drawn as italics rather than shown literally when the label's rich text option
        // is on.
        subtitletext.color = new Color32 (255, 255, 255, 255);
        subtitletext.text = "Apakah penyebaran hoax termasuk tindak pidana?";
        yield return new WaitForSeconds(3.5f);


        subtitletext.text = "Lalu, apakah dasar hukum untuk menghukum pelaku penyebaran hoax?";
        yield return new WaitForSeconds(5.5f);


        subtitletext.text = "Penyebar berita hoax dapat dikenakan sanksi,";
        yield return new WaitForSeconds(3.5f);

        
        subtitletext.text = "Sebagaimana diatur dalam Pasal 28 ayat (1) Undang-Undang Nomor 11 Tahun 2008,";
        yield return new WaitForSeconds(8.5f);


        subtitletext.text = "Tentang Informasi dan Transaksi Elektronik sebagaimana yang telah diubah oleh Undang-Undang Nomor 19 Tahun 2016,";
        yield return new WaitForSeconds(9.5f);


        subtitletext.text = "Tentang Perubahan Atas Undang-Undang Nomor 11 Tahun 2008 tentang Informasi dan Transaksi Elektronik mengatur,";
        yield return new WaitForSeconds(8.5f);


        subtitletext.text = "Mengenai penyebaran berita bohong di media elektronik (termasuk media sosial) menyatakan:";
        yield return new WaitForSeconds(6f);

        
        subtitletext.text = "<i>Setiap Orang dengan sengaja, dan tanpa hak menyebarkan berita bohong dan menyesatkan</i>";
        yield return new WaitForSeconds(6f);

        subtitletext.text = "<i>Yang mengakibatkan kerugian konsumen dalam Transaksi Elektronik.</i>";
        yield return new WaitForSeconds(5f);


        subtitletext.text = "Jika melanggar ketentuan Pasal 28 UU ITE ini dapat dikenakan sanksi,";
        yield return new WaitForSeconds(6.5f);

        
        subtitletext.text = "Sebagaimana diatur dalam Pasal 45A ayat (1) UU 19/2016, yaitu:";
        yield return new WaitForSeconds(10f);


        subtitletext.text = "<i>Setiap Orang yang dengan sengaja  dan tanpa hak menyebarkan berita bohong dan menyesatkan</i>";
        yield return new WaitForSeconds(8f);

        subtitletext.text = "<i>Yang mengakibatkan kerugian konsumen dalam Transaksi Elektronik</i>";
        yield return new WaitForSeconds(4.5f);
        
        
        subtitletext.text = "<i>Sebagaimana dimaksud dalam Pasal 28 ayat (1) dipidana penjara paling lama 6 (enam) tahun</i>";
        yield return new WaitForSeconds(9.5f);

        subtitletext.text = "<i>Dan/atau denda paling banyak Rp.1.000.000.000,00 (satu miliar rupiah).</i>";
        yield return new WaitForSeconds(3.5f);


        subtitletext.text = "Yakin masih mau menyebar berita Hoax?. Lanjut yuk, scan barcode selanjutnya.";
        yield return new WaitForSeconds(7f);

        // Same ending as Sequence1 and Sequence3: the prompt comes back first, then the music
        // lookup runs.
        subtitletext.color =  new Color32 (255, 255, 0, 255); 
        subtitletext.text = "Arahkan kamera ke gambar QRcode dan tekan tombol Play";

        GameObject.Find("ScriptManager").GetComponent<MainController>()._audiosourcemusic.Play();



    }
    // SEQUENCE 5 //
    IEnumerator Sequence5()
    {

        // Waits total 68.3 seconds, including a 4.3 second step before the closing line.
        subtitletext.color = new Color32 (255, 255, 255, 255);
        subtitletext.text = "Tadi kita sudah mengetahui apa itu Hoax dan hukuman berdasarkan UU ITE bagi penyebar hoax,";
        yield return new WaitForSeconds(9f);


        subtitletext.text = "Sekarang mari kita belajar cara-cara mencegah berita hoax.";
        yield return new WaitForSeconds(6f);


        subtitletext.text = "Pertama, hati-hati dengan judul yang provokatif dan sensasional.";
        yield return new WaitForSeconds(5f);

        
        subtitletext.text = "Hal seperti ini bertujuan agar berita tersebut banyak di bagikan dan lebih banyak orang yang membaca.";
        yield return new WaitForSeconds(8f);


        subtitletext.text = "Kedua, perhatikan alamat situs.perhatikan baik-baik isi berita dan jangan mudah percaya apalagi situsnya abal-abal.";
        yield return new WaitForSeconds(9.5f);


        subtitletext.text = "Ketiga, periksa fakta. Pastikan sumber-sumber dari suatu berita punya kredibilitas.";
        yield return new WaitForSeconds(7f);


        subtitletext.text = "Keempat, periksa keaslian foto.";
        yield return new WaitForSeconds(3f);

        
        subtitletext.text = "Biasanya foto tersebut sudah diedit dan dikarang oleh penyebar hoax dengan tujuan meyakinkan pembaca.";
        yield return new WaitForSeconds(8.5f);


        subtitletext.text = "Semoga aplikasi ini membantu kita menjadi masyarakat yang bijak bermedia sosial";
        yield return new WaitForSeconds(6f);


        subtitletext.text = "Dan mari kita putuskan rantai penyebaran berita hoax.";
        yield return new WaitForSeconds(4.3f);

        subtitletext.text = "Say no to Hoax!";
        yield return new WaitForSeconds(2f);

        // Ends like Sequences 1, 3 and 4, with the prompt returning before the music lookup.
        subtitletext.color =  new Color32 (255, 255, 0, 255); 
        subtitletext.text = "Arahkan kamera ke gambar QRcode dan tekan tombol Play";

        GameObject.Find("ScriptManager").GetComponent<MainController>()._audiosourcemusic.Play();



    }


}
