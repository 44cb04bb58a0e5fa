/*
 * Moves a spawned food object along a quadratic Bezier curve from where it appeared down to a
 * fixed landing point, then requests an effect and destroys itself. Start hides any child whose
 * name contains "Shadow", records the start and landing positions and calls Setuj_Bezijera.
 * Setuj_Bezijera fills the start, control and end coordinates, plus a jump height and a speed
 * factor chosen by the clone's name. Update then advances the curve parameter each frame until the
 * object drops below the landing height.
 */
using UnityEngine;

public class FallFood : MonoBehaviour
{
    //Ovde definisemo i setujemo sve parametre Bezijer krive
    //PostartnaPozicija, krajnaPozicija i kontrolna pozicija oponasajući formulu Bezijerove krive, koja nam je poslužila da dobijemo formule koje zakašnjavaju hranu da pada linearno već da ISPLIVA
    private float BezierTime;
    private float ControllX; private float ControllY; private float ControllZ;
    private float CurveX; private float CurveY; private float CurveZ;
    private float StartX; private float StartY; private float StartZ;
    private float EndX; private float EndY; private float EndZ;

    private Vector3 Starting;
    private float zPosition;
    private float jumpHeight; //Visina skoka pojedine hrane za shelf
    private float zoffset ;
    private bool jumping;
    private Transform tTrans;
    private Vector3 end_position;
    private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f; //Ovo oznacava da je normalna brzina skoka pod odredjenim NN deg


    void Start()
    {
        //Izbacujemo sve senke sa efekta
        foreach (Transform child in transform)
        {
            if (child.name.Contains("Shadow"))
            {
                child.gameObject.SetActive(false);
            }
        }


        tTrans = transform;
        Starting = transform.position;
        // Landing X and Z are fixed and only Y varies, between 0.06 and 0.15. That is always below
        // the 0.2 cutoff in Update, so the flight ends at or before the end of the curve.
        end_position = new Vector3(-0.98f, Random.Range(0.06f, 0.15f), -0.25f);

        Setuj_Bezijera();
    }
    //Metoda koja definise formule za Bezijerovu Krivu
    private void Setuj_Bezijera()
    {
        BezierTime = 0.0f;

        //setovanje 3 elementa
        StartX = tTrans.position.x;
        StartY = tTrans.position.y;
        StartZ = tTrans.position.z;

        EndX = end_position.x;
        EndY = end_position.y;
        EndZ = end_position.z;

        // For Y and Z the control point lies beyond the start, away from the end, by two thirds of
        // the gap: StartY 1.0 and EndY 0.1 give ControllY = 1.0 + 0.9 / 1.5 = 1.6. For X the
        // divisor is negative, so the control point moves toward the end by roughly 59 to 77
        // percent of the gap.
        ControllX = StartX + (StartX - EndX) / Random.Range(-1.3f, -1.7f);
        ControllY = StartY + (StartY - EndY) /1.5f;
        ControllZ = StartZ + (StartZ - EndZ) /1.5f;

        // jumpHeight replaces the factor 2 in the Y control term. Food 6 and Food 7, and any
        // unmatched name, leave it at 0, so their Y path has no control term. Food 6 and Food 7
        // also move twice as fast.
        if (tTrans.name == "Food 0(Clone)" || tTrans.name == "Food 1(Clone)")
        {
            jumpHeight = 1.4f;
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1; //Normalno
        }
        else if (tTrans.name == "Food 2(Clone)" || tTrans.name == "Food 3(Clone)")
        {
            if (tTrans.name == "Food 2(Clone)")
            {
                jumpHeight = 1.4f;
            }
            else if (tTrans.name == "Food 3(Clone)")
            {
                jumpHeight = 1.7f;
            }
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1; //Normalno
        }
        else if (tTrans.name == "Food 4(Clone)" || tTrans.name == "Food 5(Clone)")
        {
            jumpHeight = 1.7f;
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1;
        }
        else if (tTrans.name == "Food 6(Clone)" || tTrans.name == "Food 7(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2;
        }

        jumping = true;
    }

    void Update()
    {
        if (jumping == true)
        {
            // With a factor of 1 the parameter reaches 1 after one second of frames, and with 2
            // after half a second. Nothing caps it at 1; only the height check below ends the
            // motion.
            BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;

            CurveX = (1.0f - BezierTime) * (1.0f - BezierTime) * StartX + 2.0f * BezierTime * (1.0f - BezierTime) * ControllX + BezierTime * BezierTime * EndX;
            CurveY = (1.0f - BezierTime) * (1.0f - BezierTime) * StartY + jumpHeight * BezierTime * (1.0f - BezierTime) * ControllY + BezierTime * BezierTime * EndY;
            CurveZ = (-1.0f - BezierTime) * (-1.0f - BezierTime) * StartZ - -2.0f * BezierTime * (-1.0f - BezierTime) * ControllZ + BezierTime * BezierTime * EndZ;

            tTrans.position = new Vector3(CurveX, CurveY, CurveZ);

            // Once Y falls under 0.2, the object is snapped to the landing point and asks the
            // InstantiateFoodEffect singleton for one effect. It is then destroyed in the same
            // frame, so the effect is requested once per food.
            if (transform.position.y < 0.2f)
            {
                jumping = false;
                transform.position = end_position;
                InstantiateFoodEffect._instance.InstantiateEffect(); //Pozivamo instanciranje CRIKETSA
                Destroy(gameObject); //Uništavamo GameObject
            }
        }
    }
}
