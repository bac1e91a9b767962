using System;
using System.CodeDom;
using System.Reflection;
using System.Security.Permissions;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;


/// <summary>
/// Expresiones para tomar datos del resource
/// Ejemplo:
/// &lt;%$ ResLower:minusculas.text %&gt;
/// </summary>
[ExpressionPrefix("ResLower")]
public class ResLowerExpressionBuilder : ExpressionBuilder
{
    #region implemented abstract miembros of ExpressionBuilder

    /// <summary>
    /// Regresa la expresión
    /// </summary>
    public override CodeExpression GetCodeExpression(BoundPropertyEntry entry, Object parsedData, ExpressionBuilderContext context)
    {


        // Create a CodeExpression that represents a method call, and return it
        CodeTypeReferenceExpression type = new CodeTypeReferenceExpression(this.GetType());
        // The trimmed expression text is emitted as a string literal, so the lookup happens at run
        // time.
        CodePrimitiveExpression exprParam = new CodePrimitiveExpression(entry.Expression.Trim().ToString());
        String funcname = " GetResourceValue";
        return new CodeMethodInvokeExpression(type, (string)funcname, new CodeExpression[] { exprParam });

    }

    /// <summary>
    /// Metodo que reemplaza la expresión con el valor
    /// </summary>
    public static string GetResourceValue(string expression)
    {
        //Ejemplo de ingreso 

        //var exp  = "minusculas.text" 

        /**
         * Ingresa siempre con la nomenclatura 
         */
        var value = expression.ToString();
        string[] cadena = value.Split('.');

        // Only the last two dot-separated segments are used. For example, "a.textos.Guardar" gives
        // base name "Nortebex.Syllabus.Recursos.Web.textos" and key "Guardar". Input with no dot
        // throws IndexOutOfRangeException here, outside the try.
        string EspacioNombreMap = "Nortebex.Syllabus.Recursos.Web." + cadena[cadena.Length - 2]; //minusculas
        string nameResource = cadena[cadena.Length - 1]; //text

        //recursos
        System.Resources.ResourceManager res = new System.Resources.ResourceManager(EspacioNombreMap, Assembly.GetExecutingAssembly());
        try
        {
            // A missing key makes ToLower throw. The catch below reports that as "Resource not
            // found".
            var returnValue = res.GetString(nameResource).ToLower();

            if (returnValue == null)
            {
                throw new Exception();
            }

            return returnValue;
        }
        catch
        {
            // Every failure inside the try, including a missing resource set, becomes this message
            // and loses the original exception.
            throw new Exception("Resource not found: " + expression);
        }//catch
    }

    #endregion

} //..ccs
