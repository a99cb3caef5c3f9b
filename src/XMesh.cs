/*
 * Builds a new object with one SkinnedMeshRenderer that merges every submesh of the skinned
 * renderers in a temporary copy of fromObject. Each source bone is rebound to a same-named
 * transform under parentObject. The copy is parented to parentObject, read, and then destroyed.
 * The returned object is not parented. Probes, offscreen updates and shadow receiving are turned
 * off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class XMesh
{
    public static GameObject Insert(GameObject parentObject, GameObject fromObject, bool phantom = false)
    {
        var newObject = Object.Instantiate(fromObject);
        newObject.name = fromObject.name;
        newObject.transform.parent = parentObject.transform;

        var combines    = new List<CombineInstance>();
        var materials   = new List<Material>();
        var bones       = new List<Transform>();

        var transforms  = parentObject.GetComponentsInChildren<Transform>(true);
        var target      = new GameObject(fromObject.name);
        var output      = target.AddComponent<SkinnedMeshRenderer>();

        output.updateWhenOffscreen = false;
        output.lightProbeUsage = LightProbeUsage.Off;
        output.reflectionProbeUsage = ReflectionProbeUsage.Off;

        var parentmeshs = newObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (var parentmesh in parentmeshs)
        {
            materials.AddRange(parentmesh.materials);
            for (var sub = 0; sub < parentmesh.sharedMesh.subMeshCount; sub++)
            {
                var combine         = new CombineInstance();
                    combine.mesh    = parentmesh.sharedMesh;
                    combine.subMeshIndex = sub;
                combines.Add(combine);
            }

            // Bones are matched by name, and the first match in the transforms order wins; a bone
            // with no match adds nothing.
            foreach (var bone in parentmesh.bones)
                foreach (var transform in transforms)
                    if (bone.name == transform.name)
                    {
                        bones.Add(transform);
                        break;
                    }
        }

        Object.Destroy(newObject);
        output.sharedMesh = new Mesh();
        // With mergeSubMeshes false, each combine entry stays its own submesh, so renderers with 2
        // and 1 submeshes give 3 submeshes that line up with the materials in order.
        output.sharedMesh.CombineMeshes(combines.ToArray(), false, false);
        output.bones      = bones.ToArray();
        output.materials  = materials.ToArray();
        target.layer = fromObject.layer;
        output.receiveShadows = false;

        return target;
    }
}
