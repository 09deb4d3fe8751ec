/*
 * Part method that only holds an AES_PS0000 field; AllCreated does nothing.
 */
using UnityEngine;
using sample_visual_c_sharp_aes256_alrino_net;

[PS_Maker_of_PartMethod("Encrypt", null, "", "", false)]
public class PS_Encrypt____PartMethod : PS_PartMethod
{
	public AES_PS0000 aes;
	
	public override void AllCreated(){
	}
}
