/*
 * Acts as the right 2D trigger boundary. The first entry while the shared
 * kontrolaMajmuni.prviUdario is false sets that flag and stops the entering monkey.
 */
using UnityEngine;

public class GranicaDesno : MonoBehaviour
{
    public kretanjeMajmunaDole majmunDole;
    public kretanjeMajmunaGore majmunGore;

    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (!kontrolaMajmuni.prviUdario)
        {
            kontrolaMajmuni.prviUdario = true;

            if (collider.name.Contains("MajmunGore"))
            {
                majmunGore.Stopiraj();
            }
            else if (collider.name.Contains("MajmunDole"))
            {
                majmunDole.Stopiraj();
            }
        }

        // Checks the exact name, unlike the Contains test above. A collider named exactly
        // MajmunGore resumes majmunDole, and any other collider resumes majmunGore.
        if (collider.name == "MajmunGore")
        {
            majmunDole.NastaviKretnju();
        }
        else
        {
            majmunGore.NastaviKretnju();
        }
    }
}
